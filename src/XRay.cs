using UnityEngine;
using System.Collections;

/// <summary>
/// The kill cam: the game camera looks at a dying enemy in slow motion for the BulletTime's own time.
/// </summary>
public class XRay : MonoBehaviour 
{
	public enum XRayState { Normal, InXRay }
	public XRayState currentState;

	public void Show(Transform target)
	{
		StartCoroutine(IShow(target));
	}

	IEnumerator IShow(Transform target)
	{
		currentState = XRayState.InXRay;
		GameCamera gameCamera = GameController.instance.gameCamera;
		gameCamera.xRayTarget = target;
		gameCamera.inXRay = true;

		BulletTime bulletTime = GetComponent<BulletTime>();
		bulletTime.Bullet(bulletTime.bulletTime, bulletTime.bulletPower, true);
		// Counted in unscaled time, as BulletTime counts its slow motion.
		for(float i = bulletTime.bulletTime; i > 0; i -= Time.unscaledDeltaTime)
		{
			yield return null;
		}

		gameCamera.inXRay = false;
		currentState = XRayState.Normal;
	}
}

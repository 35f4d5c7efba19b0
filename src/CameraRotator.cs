/*
 * Each frame, eases the object's rotation toward the Euler angles stored at index currentAngle.
 * Setting currentAngle picks a new target, and it must stay within rotationAngles.
 */
using UnityEngine;

public class CameraRotator : MonoBehaviour
{
	[SerializeField]
	public Vector3[] rotationAngles = new Vector3[]
	{
		default(Vector3)
	};

	public int currentAngle;

	[SerializeField]
	private float rotationSpeed;

	private void LateUpdate()
	{
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(this.rotationAngles[this.currentAngle]), UnityEngine.Time.fixedDeltaTime * this.rotationSpeed);
	}
}

/*
 * On mobile the object is hidden at once. Elsewhere it fades up to half opacity, holds for two
 * seconds, fades back out and then deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class KeyCodeShow : MonoBehaviour 
{
	CanvasGroup key;

	void Awake()
	{
		key = GetComponent<CanvasGroup>();
		if(Application.isMobilePlatform)
		{
			gameObject.SetActive(false);
		}
		else
		{
		    StartCoroutine(IHide());
		}
	}

	IEnumerator IHide()
	{
		key.alpha = 0;
		for(float i = 0; i < 0.5f; i+= 0.01f)
		{
			key.alpha = i;
			yield return new WaitForFixedUpdate();
		}
		key.alpha = 0.5f;
		yield return new WaitForSeconds(2);
		for(float i = 0.5f; i > 0; i-= 0.01f)
		{
			key.alpha = i;
			yield return new WaitForFixedUpdate();
		}
		key.alpha = 0;
		gameObject.SetActive(false);
	}
}

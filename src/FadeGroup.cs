/*
 * Fades a CanvasGroup in or out over about fifty physics steps. Each call stops any running fade
 * first, so calls can interrupt each other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FadeGroup: MonoBehaviour 
{
	private CanvasGroup canvasGroup;

	void Awake()
	{
		canvasGroup = GetComponent<CanvasGroup>();
	}

	public void UnFade()
	{
		StopAllCoroutines ();
		StartCoroutine (IUnFade());
	}

	public void Fade ()
	{
		StopAllCoroutines ();
		StartCoroutine (IFade());
	}


	IEnumerator IUnFade ()
	{
		// A fade-in blocks raycasts at its start but enables interaction only at its end, and a
		// fade-out reverses that order.
		canvasGroup.blocksRaycasts = true;
		for(float i = 0f; i < 1; i += 0.02f)
		{
			canvasGroup.alpha = i;
			yield return new WaitForFixedUpdate ();
		}
		canvasGroup.alpha = 1;
		canvasGroup.interactable = true;
	}

	IEnumerator IFade ()
	{
		canvasGroup.interactable = false;
		for (float i = 1f; i > 0; i -= 0.02f)
		{
			canvasGroup.alpha = i;
			yield return new WaitForFixedUpdate ();
		}
		canvasGroup.alpha = 0;
		canvasGroup.blocksRaycasts = false;
	}
}

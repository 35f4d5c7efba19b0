/*
 * Fades the tutorial out over about ten frames and then deactivates it. Because hasClosed is never
 * reset, every call after the first does nothing.
 */
using UnityEngine;
using System.Collections;

public class TutorialUI : MonoBehaviour 
{
	CanvasGroup group;

	bool hasClosed;

	void Awake()
	{
		group = GetComponent<CanvasGroup>();
	}

	public void CloseTutorial()
	{
		if(hasClosed) return;
		hasClosed = true;

		StopAllCoroutines();
		StartCoroutine(IClose());
	}

	IEnumerator IClose()
	{
		group.alpha = 1;
		for(float i = 1; i >= 0; i -= 0.1f)
		{
			group.alpha = i;
			yield return null;
		}
		group.alpha = 0;
		group.gameObject.SetActive(false);
	}
}

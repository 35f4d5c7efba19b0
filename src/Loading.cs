/*
 * Uses the Mosaic effect as a loading screen. Show ramps its factor from 0 to 100. Hide ramps it
 * back to 0 and disables the effect a second later. Each method stops the other's coroutine first.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour 
{
    /// <summary>
    /// Holds the last Loading to wake; MainMenu reaches it through this field before loading a
    /// scene.
    /// </summary>
    public static Loading instance;
	[SerializeField] bool autoHide;
	float autoHideDelay;

	bool autoShow;
	float autoShowDelay;

	Mosaic mosaic;

	void Awake()
	{
        instance = this;
		mosaic = GetComponent<Mosaic>();

		if(autoShow) 
		{
			Invoke("Show", autoShowDelay);
		}
	
		if(autoHide) 
		{
			Invoke("Hide", autoHideDelay);
		}
	}

	public void Show()
	{
		StopAllCoroutines();
		StartCoroutine(IShow());
	}

	IEnumerator IShow()
	{
		mosaic.factor = 0;
		mosaic.enabled = true;
		for(float i = 0; i < 1; i+=0.01f)
		{
			mosaic.factor = i * 100; 
			yield return new WaitForFixedUpdate();
		}
		mosaic.factor = 100;
	}

	public void Hide()
	{
		StopAllCoroutines();
		StartCoroutine(IHide());
	}

	IEnumerator IHide()
	{
		mosaic.factor = 100;
		mosaic.enabled = true;
		for(float i = 1; i > 0; i-=0.01f)
		{
			mosaic.factor = i * 100; 
			yield return new WaitForFixedUpdate();
		}
		mosaic.factor = 0;
		yield return new WaitForSeconds(1);
		mosaic.enabled = false;
	}
}

/*
 * Counts down from the given seconds, one number per second, with Show and Hide animations, then
 * shows GO. Play is ignored until the coroutine returns the state to Idle. For example, 3 shows 3,
 * 2, 1 and GO over four seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour 
{
	enum TimerState { Idle, Show }
	TimerState currentState;

	[SerializeField] Text timerText;
	[SerializeField] Animator timerAnimator;
	
	public void Play(int secconds)
	{
		if(currentState == TimerState.Idle)
		{
		    StartCoroutine(IPlay(secconds));
		}
	}

	IEnumerator IPlay(int secconds)
	{
		currentState = TimerState.Show;
		for(int i = secconds; i > 0; i--)
		{
			timerText.text = "" + i;
			timerAnimator.Play("Show");
			yield return new WaitForSeconds(0.5f);
			timerAnimator.Play("Hide");
			yield return new WaitForSeconds(0.5f);
		}
		timerText.text = "GO";
		timerAnimator.Play("Show");
		yield return new WaitForSeconds(0.5f);
		timerAnimator.Play("Hide");
		yield return new WaitForSeconds(0.5f);
		currentState = TimerState.Idle;
	}
}

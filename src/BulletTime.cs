/*
 * Slows the game by setting Time.timeScale to a power factor for a duration counted in real time,
 * then Stop puts it back to 1. A regular request is ignored while a slowdown is already running,
 * or when bullet time is turned off here or in GameSettings. Outside multiplayer, it is also
 * ignored while XRay is active. An X-ray request always replaces whatever slowdown is running.
 */
using System.Collections;
using UnityEngine;

public class BulletTime : MonoBehaviour
{
	private enum BulletState
	{
		Normal,
		InBullet
	}

	public bool isMP;

	public bool allowBulletTime = true;

	public float bulletTime = 2f;

	public float bulletPower = 0.2f;

	private BulletTime.BulletState currentState;

	private float bulletTimer;

	public void Bullet(float time, float power, bool isXRay)
	{
		if (!isXRay)
		{
			if (!this.allowBulletTime || !GameSettings.Instance.bulletTime)
			{
				return;
			}
			if (this.isMP)
			{
				if (this.currentState == BulletTime.BulletState.Normal)
				{
					this.bulletTimer = time;
					base.StartCoroutine(this.IBulletTime(power));
				}
			}
			else if (this.currentState == BulletTime.BulletState.Normal && GameController.instance.xRay.currentState == XRay.XRayState.Normal)
			{
				this.bulletTimer = time;
				base.StartCoroutine(this.IBulletTime(power));
			}
		}
		else
		{
			// Cancelling the running coroutine lets the X-ray duration and power override a
			// slowdown already in progress.
			base.StopAllCoroutines();
			this.bulletTimer = time;
			base.StartCoroutine(this.IBulletTime(power));
		}
	}

	public void Bullet()
	{
		this.Bullet(this.bulletTime, this.bulletPower, false);
	}

	private IEnumerator IBulletTime(float power)
	{
		this.currentState = BulletTime.BulletState.InBullet;
		UnityEngine.Time.timeScale = power;
		while (this.bulletTimer > 0f)
		{
			// Counting down with unscaled time makes a 2 second request last 2 real seconds even
			// at a time scale of 0.2.
			this.bulletTimer -= UnityEngine.Time.unscaledDeltaTime;
			yield return null;
		}
		this.Stop();
	}

	public void Stop()
	{
		UnityEngine.Time.timeScale = 1f;
		this.currentState = BulletTime.BulletState.Normal;
	}
}

/*
 * Fires bullets on a timer during play: FixedUpdate accumulates time and calls Shoot once per
 * shootingSpeed seconds. Shoot spawns the Bullet prefab at shootingPos, pushes it toward the
 * weapon's facing side and applies recoil to the parent's rigidbody.
 */
using UnityEngine;

public class Automatic: Weapon 
{
	public int bullets;
	public float shootingSpeed;
	public float recoil;
	public float bulletSpeed;
	public Transform shootingPos;

	float timerToShoot;

	Rigidbody2D parentRb;

	void FixedUpdate()
	{
		parentRb = transform.parent.GetComponent<Rigidbody2D>();

		// Unscaled time keeps counting when timeScale changes. The timer resets even outside
		// InGame, so no shot is held over until play resumes.
		timerToShoot += Time.fixedUnscaledDeltaTime;
		if(timerToShoot >= shootingSpeed)
		{
			timerToShoot = 0;
			if(GameController.instance.currentState == GameController.GameState.InGame)
			{
			    Shoot();
			}
		}
	}

	public void Shoot()
	{ 
		GameObject bullet = (GameObject) Instantiate(Resources.Load("Weapons/Bullet"));
		bullet.transform.position = shootingPos.position;
		
		Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();

		Physics2D.IgnoreCollision(rb.GetComponent<Collider2D>(), GetComponent<Collider2D>());

		if(transform.localScale.x > 0)
		{
			rb.AddForce(transform.right * bulletSpeed);
		}
		else
		{
			rb.AddForce(-transform.right * bulletSpeed);
		}

		parentRb.AddForce((transform.right + Vector3.up) * recoil);

		Vector3 diff = bullet.transform.position - transform.right * bulletSpeed;
        float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        rb.transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);
	}
}

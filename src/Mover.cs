/*
 * Moves the object vertically at speed units per second, turning down above a height of 3 and up
 * below 0.5.
 */
using UnityEngine;

public class Mover : MonoBehaviour 
{
	Vector3 MovingDirection = Vector3.up;
	public float speed;
	void FixedUpdate()
	{
		gameObject.transform.Translate ( MovingDirection * Time.fixedDeltaTime * speed);
		if (gameObject.transform.position.y > 3)
		{
			MovingDirection = Vector3.down;
		}
		else
			if (gameObject.transform.position.y < 0.5f)
		         {
				    MovingDirection = Vector3.up;
		         }
		

	}
}

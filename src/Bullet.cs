/*
 * Removes a bullet on its first collision. When effects are enabled, it first spawns a two-second
 * spark at the contact point for any hit outside the damaged layers.
 */
using UnityEngine;

public class Bullet : MonoBehaviour 
{
	public LayerMask damagedLayers;

	void OnCollisionEnter2D (Collision2D collision)
	{
		if(GameSettings.Instance.effects)
		{
			if(((1 << collision.gameObject.layer) & damagedLayers) == 0)
			{
				GameObject spark = (GameObject) Instantiate(Resources.Load("Effects/Sparks"));
				spark.transform.position = collision.contacts[0].point + collision.contacts[0].normal / 2;

				spark.transform.rotation = Quaternion.LookRotation (Vector3.forward, collision.contacts[0].normal);

				Destroy(spark, 2);
			}
		}
        Destroy(gameObject);
	}
}

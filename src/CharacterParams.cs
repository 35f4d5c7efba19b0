using UnityEngine;

public class CharacterParams : MonoBehaviour
{
	public int health = 100;

	public int maxHealth = 100;

	public float movementSpeed = 200f;

	public bool randomize;

	public float randomizePower = 1f;

	public float handLength = 2f;

	public float handSize = 1f;

	public float legsLength = 2f;

	public float legsSize = 1f;

	public float bodyLength = 2f;

	public float bodySize = 1f;

	public float headSize = 2f;

	bool dead;

	public void Damage(int damage)
	{
		health -= damage;
	}

	/// <summary>
	/// Dies here, not in Damage, so that KillAll's loop over GameController.AI is not changed under it.
	/// An enemy is untagged first, because RetargetCamera counts the enemies left by tag.
	/// </summary>
	void FixedUpdate()
	{
		if(dead || health > 0) return;
		dead = true;

		if(tag == "AI")
		{
			GetComponent<CharacterAIController>().enabled = false;
			tag = "Untagged";
			GameController.instance.xRay.Show(transform.Find("Head"));
			GameController.instance.EnemyKilled();
		}
		else
		{
			GetComponent<CharacterController>().enabled = false;
			GameController.instance.PlayerKilled();
		}
	}
}

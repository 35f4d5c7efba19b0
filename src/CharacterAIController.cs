using UnityEngine;

/// <summary>
/// An enemy's controller, enabled only while playing: pushes the body toward the player.
/// </summary>
public class CharacterAIController : MonoBehaviour
{
	CharacterParams charParams;
	Rigidbody2D body;

	void Awake()
	{
		charParams = GetComponent<CharacterParams>();
		body = transform.Find("Spine_Lower").GetComponent<Rigidbody2D>();
	}

	void FixedUpdate()
	{
		GameObject player = GameController.instance.player;
		if(player == null) return;

		float direction = player.transform.position.x < body.transform.position.x ? -1f : 1f;
		body.AddForce(new Vector2(direction * charParams.movementSpeed, 0f));
	}
}

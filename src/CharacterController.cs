using UnityEngine;

/// <summary>
/// The player's controller, enabled only while playing: the horizontal input pushes the body.
/// </summary>
public class CharacterController : MonoBehaviour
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
		body.AddForce(new Vector2(Input.GetAxis("Horizontal") * charParams.movementSpeed, 0f));
	}
}

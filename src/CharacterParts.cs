using UnityEngine;

public class CharacterParts : MonoBehaviour
{
	// The upper hand bones that the weapons are held by.
	public GameObject leftHandUpper;

	public GameObject rightHandUpper;
}

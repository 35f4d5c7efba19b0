using System;
using UnityEngine;

public class CharacterWeapons : MonoBehaviour
{
	private CharacterParts charParts;

	public Weapon.WeaponType leftHand = Weapon.WeaponType.None;

	public Weapon.WeaponType rightHand = Weapon.WeaponType.None;

	private void Start()
	{
		if (base.transform.tag == "Player")
		{
			string @string = PlayerPrefs.GetString("SelectedWeapon");
			if (string.IsNullOrEmpty(@string))
			{
				// With no saved weapon, the player keeps no weapon in either hand, whatever was
				// set in the Inspector.
				this.rightHand = (this.leftHand = Weapon.WeaponType.None);
			}
			else
			{
				// The same saved name fills both hands. An unknown name makes Enum.Parse throw,
				// and Start then stops before charParts is set.
				this.leftHand = (Weapon.WeaponType)Enum.Parse(typeof(Weapon.WeaponType), PlayerPrefs.GetString("SelectedWeapon"));
				this.rightHand = (Weapon.WeaponType)Enum.Parse(typeof(Weapon.WeaponType), PlayerPrefs.GetString("SelectedWeapon"));
			}
		}
		// charParts must be set before MakeWeapon, which parents each weapon to the hand bones.
		this.charParts = base.GetComponent<CharacterParts>();
		this.MakeWeapon();
	}

	private void MakeWeapon()
	{
		if (this.leftHand != Weapon.WeaponType.None)
		{
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Weapons/" + this.leftHand.ToString()));
			// The weapon is turned 90 degrees about Z from the upper hand, then parented keeping
			// that world pose.
			gameObject.transform.rotation = this.charParts.leftHandUpper.transform.rotation * Quaternion.Euler(0f, 0f, 90f);
			gameObject.transform.SetParent(this.charParts.leftHandUpper.transform, true);
			gameObject.transform.localPosition = gameObject.GetComponent<Weapon>().offset;
			// The left weapon has its Y scale flipped. The right one flips X and Y and mirrors the
			// offset's Y, so both hands hold it the same way round.
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x, -gameObject.transform.localScale.y, gameObject.transform.localScale.z);
		}
		if (this.rightHand != Weapon.WeaponType.None)
		{
			GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Weapons/" + this.rightHand.ToString()));
			gameObject2.transform.rotation = this.charParts.rightHandUpper.transform.rotation * Quaternion.Euler(0f, 0f, 90f);
			gameObject2.transform.SetParent(this.charParts.rightHandUpper.transform, true);
			Vector3 offset = gameObject2.GetComponent<Weapon>().offset;
			offset.y *= -1f;
			gameObject2.transform.localPosition = offset;
			gameObject2.transform.localScale = new Vector3(-gameObject2.transform.localScale.x, -gameObject2.transform.localScale.y, gameObject2.transform.localScale.z);
		}
	}

	[ContextMenu("MakeRandom")]
	public void MakeRandomWeapon()
	{
		// Only the first child of each hand is destroyed. Destroy happens at the end of the frame,
		// so the old weapon still exists during MakeWeapon.
		if (this.charParts.leftHandUpper.transform.childCount > 0)
		{
			Transform child = this.charParts.leftHandUpper.transform.GetChild(0);
			if (child != null)
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
		if (this.charParts.rightHandUpper.transform.childCount > 0)
		{
			Transform child2 = this.charParts.rightHandUpper.transform.GetChild(0);
			if (child2 != null)
			{
				UnityEngine.Object.Destroy(child2.gameObject);
			}
		}
		// Each hand rolls on its own, so the hands can differ, and None can come up, which leaves
		// that hand empty.
		this.leftHand = CharacterWeapons.RandomEnumValue<Weapon.WeaponType>();
		this.rightHand = CharacterWeapons.RandomEnumValue<Weapon.WeaponType>();
		this.MakeWeapon();
	}

	private static T RandomEnumValue<T>()
	{
		Array values = Enum.GetValues(typeof(T));
		// Range with ints excludes the upper bound, so every enum value is equally likely.
		return (T)((object)values.GetValue(UnityEngine.Random.Range(0, values.Length)));
	}
}

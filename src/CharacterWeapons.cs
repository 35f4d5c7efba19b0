/*
 * Builds weapon objects from Resources/Weapons/<type name> and attaches them to a character's
 * upper arms when the character starts. The character tagged Player uses the weapon type saved
 * under the "SelectedWeapon" preference for both hands. Other characters keep the values set in
 * the inspector or written by a spawner such as Arena. The right-hand weapon is mirrored to match
 * the left. MakeRandomWeapon removes each arm's first child and rebuilds both hands with random
 * types.
 */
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
			string selectedWeapon = PlayerPrefs.GetString("SelectedWeapon");
			if (string.IsNullOrEmpty(selectedWeapon))
			{
				// An empty or missing preference leaves the player unarmed.
				this.rightHand = (this.leftHand = Weapon.WeaponType.None);
			}
			else
			{
				// Enum.Parse throws if the stored string is not a WeaponType name.
				this.leftHand = (Weapon.WeaponType)Enum.Parse(typeof(Weapon.WeaponType), PlayerPrefs.GetString("SelectedWeapon"));
				this.rightHand = (Weapon.WeaponType)Enum.Parse(typeof(Weapon.WeaponType), PlayerPrefs.GetString("SelectedWeapon"));
			}
		}
		this.charParts = base.GetComponent<CharacterParts>();
		this.MakeWeapon();
	}

	private void MakeWeapon()
	{
		if (this.leftHand != Weapon.WeaponType.None)
		{
			GameObject leftWeapon = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Weapons/" + this.leftHand.ToString()));
			// The weapon is turned 90 degrees about Z relative to the arm and parented with its
			// world pose kept, so the offset applied next is in the arm's local space.
			leftWeapon.transform.rotation = this.charParts.leftHandUpper.transform.rotation * Quaternion.Euler(0f, 0f, 90f);
			leftWeapon.transform.SetParent(this.charParts.leftHandUpper.transform, true);
			leftWeapon.transform.localPosition = leftWeapon.GetComponent<Weapon>().offset;
			// Flipping the Y scale mirrors the model for the left arm.
			leftWeapon.transform.localScale = new Vector3(leftWeapon.transform.localScale.x, -leftWeapon.transform.localScale.y, leftWeapon.transform.localScale.z);
		}
		if (this.rightHand != Weapon.WeaponType.None)
		{
			GameObject rightWeapon = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Weapons/" + this.rightHand.ToString()));
			rightWeapon.transform.rotation = this.charParts.rightHandUpper.transform.rotation * Quaternion.Euler(0f, 0f, 90f);
			rightWeapon.transform.SetParent(this.charParts.rightHandUpper.transform, true);
			Vector3 offset = rightWeapon.GetComponent<Weapon>().offset;
			// Negating the offset's Y, together with flipping both the X and Y scale, mirrors the
			// left-hand placement onto the right arm.
			offset.y *= -1f;
			rightWeapon.transform.localPosition = offset;
			rightWeapon.transform.localScale = new Vector3(-rightWeapon.transform.localScale.x, -rightWeapon.transform.localScale.y, rightWeapon.transform.localScale.z);
		}
	}

	[ContextMenu("MakeRandom")]
	public void MakeRandomWeapon()
	{
		// Only child 0 of each arm is destroyed. Destroy takes effect at the end of the frame, so
		// the new weapon sits beside the old one until then.
		if (this.charParts.leftHandUpper.transform.childCount > 0)
		{
			Transform leftWeapon = this.charParts.leftHandUpper.transform.GetChild(0);
			if (leftWeapon != null)
			{
				UnityEngine.Object.Destroy(leftWeapon.gameObject);
			}
		}
		if (this.charParts.rightHandUpper.transform.childCount > 0)
		{
			Transform rightWeapon = this.charParts.rightHandUpper.transform.GetChild(0);
			if (rightWeapon != null)
			{
				UnityEngine.Object.Destroy(rightWeapon.gameObject);
			}
		}
		// The random pick can be None, which leaves that hand empty.
		this.leftHand = CharacterWeapons.RandomEnumValue<Weapon.WeaponType>();
		this.rightHand = CharacterWeapons.RandomEnumValue<Weapon.WeaponType>();
		this.MakeWeapon();
	}

	private static T RandomEnumValue<T>()
	{
		Array values = Enum.GetValues(typeof(T));
		// Random.Range with int arguments excludes the maximum, so every index from 0 to Length-1
		// can be chosen.
		return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
	}
}

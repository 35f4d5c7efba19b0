/*
 * Holds one wave's enemy settings, which Arena copies field by field onto a spawned enemy's
 * CharacterParams and CharacterWeapons. The Range attributes only limit the inspector sliders.
 */
using System;
using UnityEngine;

[Serializable]
public class Wave
{
	[Header("Weapons:")]
	public bool randomWeapons;

	[Header("Other:")]
	public bool randomizeSize;

	[Header("Params:")]
	public int health = 100;

	/// <summary>
	/// This is an int, copied into CharacterParams.movementSpeed.
	/// </summary>
	public int speed = 200;

	public Weapon.WeaponType leftHandWeapon = Weapon.WeaponType.None;

	public Weapon.WeaponType rightHandWeapon = Weapon.WeaponType.None;

	/// <summary>
	/// Copied into CharacterParams.randomizePower next to the randomizeSize flag.
	/// </summary>
	public float randomizePower = 1f;

	[Header("Character Size:")]
	[Header("Hands:")]
	[Range(1f, 5f)]
	public float handLength = 2f;

	[Range(0.1f, 5f)]
	public float handSize = 1f;

	[Header("Legs:")]
	[Range(1f, 5f)]
	public float legsLength = 2f;

	[Range(0.1f, 5f)]
	public float legsSize = 1f;

	[Header("Body:")]
	[Range(1f, 5f)]
	public float bodyLength = 2f;

	[Range(0.1f, 5f)]
	public float bodySize = 1f;

	[Range(1f, 10f)]
	public float headSize = 2f;
}

/*
 * Base for held weapons, carrying a position offset and a type that defaults to None.
 */
using UnityEngine;

public class Weapon : MonoBehaviour 
{
	public Vector3 offset;
	public enum WeaponType { Pistol, Stick, Katana, AK47, None, WaterGun, Wood, Pan, Bulawa, Dubinka, Molot, Nojik, Stick2, Sword, Sword2 }

	public WeaponType weaponType = WeaponType.None;
}

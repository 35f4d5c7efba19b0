/*
 * Holds the shop slots and refreshes each one, then the money text. Because instance is set in
 * Start, calls through WeaponShop.instance need Start to have run.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponShop : MonoBehaviour 
{
	public static WeaponShop instance;
	[SerializeField] List<WeaponInShop> weapons;

	void Start()
	{
		instance = this;
		UpdateUI();
	}

	public void UpdateUI()
	{
		foreach(WeaponInShop weapon in weapons)
		{
			weapon.UpdateUI();
		}
		ShopUI.instance.UpdateUI();
	}

	[ContextMenu("DisableAllWeapons")]
	void DisableAllWeapons()
	{
		for(int i = 0; i < weapons.Count; i++)
		{
			PlayerPrefs.SetInt("Weapon_" + weapons[i].name, 0);
		}
	}
}

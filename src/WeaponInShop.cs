/*
 * One shop slot for a weapon, identified by its GameObject name. Buying spends Money and stores 1
 * under Weapon_ followed by the type. Calling BuyOrSelectWeapon on an owned weapon selects it
 * instead. Each call refreshes every slot through WeaponShop.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WeaponInShop : MonoBehaviour 
{
	[SerializeField] int price;
	Text priceText;
	string weaponName;
	Weapon.WeaponType weaponType;
	Image weaponImage;

	Animator anim;

	void Awake()
	{
		weaponName = transform.name;
		// Enum.Parse throws when the object name is not a WeaponType member.
		weaponType = (Weapon.WeaponType)Enum.Parse(typeof(Weapon.WeaponType),weaponName);
		// Child 0 must hold the weapon Image and child 2 the price Text.
		weaponImage = transform.GetChild(0).GetComponent<Image>();
		priceText = transform.GetChild(2).GetComponent<Text>();

		anim = GetComponent<Animator>();

		priceText.text = price.ToString();
	}

	public void BuyOrSelectWeapon()
	{
		int money = PlayerPrefs.GetInt("Money");
		int weaponBuy = PlayerPrefs.GetInt("Weapon_" + weaponType.ToString());

		if(weaponBuy == 1)
		{
			anim.Play("Buy");
			PlayerPrefs.SetString("SelectedWeapon", weaponType.ToString());
		}
		else
		{
		    if(money >= price)
		    {
				anim.Play("Buy");
			    PlayerPrefs.SetInt("Money", money - price);
			    PlayerPrefs.SetInt("Weapon_" + weaponType.ToString(), 1);
		    }
			else
			{
				anim.Play("Failed");
			} 
		}
		WeaponShop.instance.UpdateUI();
	}

	public void UpdateUI()
	{
		// A fresh save has no SelectedWeapon yet, which reads as None.
		string selectedWeapon = PlayerPrefs.GetString("SelectedWeapon", "None");
		Weapon.WeaponType selectedType = (Weapon.WeaponType)Enum.Parse(typeof(Weapon.WeaponType), selectedWeapon);

		int weaponBuy = PlayerPrefs.GetInt("Weapon_" + weaponType.ToString());

		if(weaponBuy == 1)
		{
		     weaponImage.color = Color.white;
		}
		else
		{
			weaponImage.color = Color.gray;
		}

		// The selection colour is applied last, so it overrides the owned or locked colour.
		if(selectedType == weaponType)
		{
			weaponImage.color = Color.green;
		}
	}
}

/*
 * Switches shop screens. Opening weapons or perks fades out the item selector and fades in that
 * group. Going back fades both groups out and the selector in. UpdateUI shows the saved Money.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUI : MonoBehaviour 
{
	public static ShopUI instance;

	[SerializeField] Text moneyText;
	[SerializeField] FadeGroup weaponsGroup;
	[SerializeField] FadeGroup perksGroup;
	[SerializeField] FadeGroup selectItemsGroup;

	void Awake()
	{
		instance = this;
	}

	public void UpdateUI()
	{
		moneyText.text = PlayerPrefs.GetInt("Money").ToString();
	}

	public void OpenWeaponsShop()
	{
		selectItemsGroup.Fade();
		weaponsGroup.UnFade();
	}

	public void OpenPerksShop()
	{
		selectItemsGroup.Fade();
		perksGroup.UnFade();
	}

	public void OpenSelectItem()
	{
		perksGroup.Fade();
		weaponsGroup.Fade();

		selectItemsGroup.UnFade();
	}
}

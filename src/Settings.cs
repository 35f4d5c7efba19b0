/*
 * Shows one settings tab at a time. ChangePanel hides the previous panel and restores its button's
 * normal colour, then activates the chosen panel and greys its button. Awake captures the normal
 * colour from the game button, opens the game tab and wires each button to its tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour 
{
	public enum SettingsPanel { Game, Controll, Graphics, Sound }
	SettingsPanel currentPanel;

	[Header("Buttons:")]
	[SerializeField] Button gameButton;
	[SerializeField] GameObject gamePanel;

	[SerializeField] Button controllButton;
	[SerializeField] GameObject controllPanel;

	[SerializeField] Button graphicsButton;
	[SerializeField] GameObject graphicsPanel;

	[SerializeField] Button soundButton;
	[SerializeField] GameObject soundPanel;

	GameObject activedPanel;
	Button activedButton;

	Color normalColor;

	void Awake() 
	{
		// This must be read before any tab is marked, because ChangePanel overwrites the active
		// button's normalColor with gray.
		normalColor = gameButton.colors.normalColor; 
		ChangePanel(SettingsPanel.Game);

		gameButton.onClick.AddListener(() =>
        {
			ChangePanel(SettingsPanel.Game);
		});

		graphicsButton.onClick.AddListener(() =>
        {
			ChangePanel(SettingsPanel.Graphics);
		});

		controllButton.onClick.AddListener(() =>
        {
			ChangePanel(SettingsPanel.Controll);
		});

		soundButton.onClick.AddListener(() =>
        {
			ChangePanel(SettingsPanel.Sound);
		});
	}

	public void ChangePanel(SettingsPanel panel)
	{
		if(activedPanel != null)
		{
			activedPanel.SetActive(false);
		}
		// Only normalColor is restored, so the gray highlightedColor set below stays on a button
		// after it has been selected once.
		if(activedButton != null)
		{
			ColorBlock color = activedButton.colors;
			color.normalColor = normalColor;
			activedButton.colors = color;
		}
		switch(panel)
		{
			case SettingsPanel.Game: 
				activedPanel = gamePanel;
				activedButton = gameButton;
				break;
			case SettingsPanel.Controll: 
				activedPanel = controllPanel;
				activedButton = controllButton;
				break;
			case SettingsPanel.Graphics: 
				activedPanel = graphicsPanel;
				activedButton = graphicsButton;
				break;
			case SettingsPanel.Sound: 
				activedPanel = soundPanel;
				activedButton = soundButton;
				break;
			// Reached only by a value outside the four named tabs, which falls back to the game
			// tab.
			default: 
				activedPanel = gamePanel;
				activedButton = gameButton;
				break;
		}
		ColorBlock c = activedButton.colors;
		c.normalColor = Color.gray;
		c.highlightedColor = Color.gray;
		activedButton.colors = c;
		activedPanel.SetActive(true);
	}
	public void OffButtons(){

	}
}

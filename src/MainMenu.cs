/*
 * Switches menu panels through their Animators and starts scenes behind the loading screen.
 * ChangePanel plays Hide on the current panel and Show on the target, waits one second, then
 * deactivates the old panel. While allowChangePanel is false, further requests are dropped. Scene
 * loads show Loading and load the scene 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{
	public enum MainMenuPanels { Main, Arena, Settings, Exit, Levels, Shop}
	/// <summary>
	/// ChangePanel does not update this field; the shown panel is tracked in currentActivedPanel.
	/// </summary>
	public MainMenuPanels currentPanel;
	GameObject currentActivedPanel;

	[Header("Panels:")]
	[SerializeField] GameObject mainPanel;
	[SerializeField] GameObject arenaPanel;
	[SerializeField] GameObject settingsPanel;
	[SerializeField] GameObject exitPanel;
	[SerializeField] GameObject levelsPanel;
	[SerializeField] GameObject shopPanel;

	bool allowChangePanel = true;

	void Awake()
	{
		currentActivedPanel = mainPanel;
		Time.timeScale = 1;
	}

	public void ChangePanel(MainMenuPanels panel)
	{
		if(allowChangePanel)
		{
		    StartCoroutine(IChangePanel(panel));
		}
	}

	IEnumerator IChangePanel(MainMenuPanels panel)
	{
		allowChangePanel = false;
		currentActivedPanel.GetComponent<Animator>().Play("Hide");
		
		GameObject nextPanel = GetPanel(panel);
		nextPanel.SetActive(true);
		nextPanel.GetComponent<Animator>().Play("Show");

		yield return new WaitForSeconds(1);

		currentActivedPanel.SetActive(false);
		currentActivedPanel = nextPanel;

		allowChangePanel = true;
	}

	GameObject GetPanel(MainMenuPanels panel)
	{
		switch(panel)
		{
			case MainMenuPanels.Main: return mainPanel;
			case MainMenuPanels.Arena: return arenaPanel;
			case MainMenuPanels.Settings: return settingsPanel;
			case MainMenuPanels.Exit: return exitPanel;
			case MainMenuPanels.Levels: return levelsPanel;
			case MainMenuPanels.Shop: return shopPanel;
		}
		// Reached only by a value outside the listed members, which falls back to the main panel.
		return mainPanel;
	}

	public void OpenSettings()
	{
		ChangePanel(MainMenuPanels.Settings);
	}

	public void OpenMainMenu()
	{
		ChangePanel(MainMenuPanels.Main);
	}

	public void OpenExit()
	{
		ChangePanel(MainMenuPanels.Exit);
	}

	public void OpenLevels()
	{
		// On mobile this opens the levels panel and requests an ad. Elsewhere it loads the next
		// level directly, for example Level3 when OpenedLevels is 2.
		if(Application.isMobilePlatform)
		{
			ChangePanel(MainMenuPanels.Levels);
			AdmobHelper.instance.RequestAD();
		}
		else
		{
			LoadLevel("Level" + (PlayerPrefs.GetInt("OpenedLevels") + 1));	
		}
	}

	public void LoadLevel(string levelName)
	{
		StartCoroutine(ILoadLevel(levelName));
		// The ad is shown as soon as loading starts, while the scene load waits for the loading
		// animation.
		AdmobHelper.instance.ShowAD();
	}

	public IEnumerator ILoadLevel(string levelName)
	{
		Loading.instance.Show();
		yield return new WaitForSeconds(1.2f);
		SceneManager.LoadScene(levelName);
	}

	public void OpenShop()
	{
		ChangePanel(MainMenuPanels.Shop);
	}

    public void ConfirmExit()
    {
        Application.Quit();
    }

	public void EndlessMode()
	{
		StartCoroutine(IEndlessMode());
	}

	public IEnumerator IEndlessMode()
	{
		Loading.instance.Show();
		yield return new WaitForSeconds(1.2f);
		SceneManager.LoadScene("EndlessMode");
	}
}

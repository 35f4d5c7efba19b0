/*
 * Disables every level button, then makes buttons clickable up to the saved OpenedLevels count
 * plus one, and shows that next level's number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour 
{
	[SerializeField] GameObject[] levelsContent;
	[SerializeField] Text levelsCount;
	void Awake()
	{
		CloseLevels();
		LoadLevels();

		levelsCount.text = "Level:" + (PlayerPrefs.GetInt("OpenedLevels") + 1);
	}

	public void LoadLevels()
	{
		int openedLevels = PlayerPrefs.GetInt("OpenedLevels");
		// OpenedLevels of 2 unlocks indices 0 to 2, so levelsContent must hold at least
		// OpenedLevels plus one entries.
		for(int i = 0; i < openedLevels +1; i++)
		{
			GameObject content = levelsContent[i];
			content.GetComponent<Button>().interactable = true;
		}
	}

	public void CloseLevels()
	{
		int count = levelsContent.Length;
		for(int i = 0; i < count; i++)
		{
			GameObject content = levelsContent[i];
			content.GetComponent<Button>().interactable = false;
		}
	}
}

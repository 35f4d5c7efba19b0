using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score screen at the end of a game: the time played.
/// </summary>
public class ScoreUI : MonoBehaviour 
{
	public static ScoreUI instance;

	[SerializeField] FadeGroup panel;
	[SerializeField] Text timeText;

	void Awake()
	{
		instance = this;
	}

	public void Show()
	{
		timeText.text = "Time:" + GameController.instance.time.ToString("0.0");
		panel.UnFade();
	}

	public void Hide()
	{
		panel.Fade();
	}
}

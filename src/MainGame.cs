/*
 * Runs a level of the campaign. Each kill lets the base rebuild the AI list, and when none remain
 * the score is shown at half speed. NextLevel waits one second, restores normal time and then
 * loads either MainMenu or the next "Level" scene. In the second case it also updates the
 * OpenedLevels preference.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainGame : GameController
{
	[SerializeField]
	private int nextLevelID;

	[SerializeField]
	private bool endGame;

	[SerializeField]
	private RectTransform perkList;

	[SerializeField]
	private string levelNames = "OpenedLevels";

	[SerializeField]
	private string levelLoadNames = "Level";

	private void Start()
	{
		if (!Application.isMobilePlatform)
		{
			this.perkList.localPosition -= new Vector3(210f, 0f, 0f);
		}
		UnityEngine.Object.Instantiate(Resources.Load("ScoreCanvas"));
	}

	public override void EnemyKilled()
	{
		base.EnemyKilled();
		// AI.Count here comes from the rebuild in base.EnemyKilled.
		if (this.AI.Count < 1)
		{
			base.StartCoroutine(this.IShowScore());
		}
	}

	public void NextLevel()
	{
		base.StartCoroutine(this.INextLevel());
	}

	private IEnumerator IShowScore()
	{
		Time.timeScale = 0.5f;
		Loading.instance.Show();
		yield return new WaitForSeconds(0.3f);
		ScoreUI.instance.Show();
	}

	private IEnumerator INextLevel()
	{
		yield return new WaitForSeconds(1f);
		// The last level (endGame) goes back to the menu.
		if (this.endGame)
		{
			Time.timeScale = 1f;
			this.LoadLevel("MainMenu");
			yield break;
		}
		Time.timeScale = 1f;
		// With the default prefix and nextLevelID 3, this loads "Level3".
		this.LoadLevel(this.levelLoadNames + this.nextLevelID);
		int openedLevels = PlayerPrefs.GetInt("OpenedLevels");
		// Example: with nextLevelID 5, a stored 2 becomes 4, a stored 4 is rewritten as 4, and 5
		// or more is left alone.
		if (openedLevels < this.nextLevelID)
		{
			PlayerPrefs.SetInt("OpenedLevels", this.nextLevelID - 1);
			PlayerPrefs.Save();
		}
	}
}

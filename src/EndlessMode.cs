/*
 * Runs endless play. One enemy spawns when the game starts, and each kill adds to the on-screen
 * counter and spawns another. Every enemy is a random prefab from enemys, placed at a random
 * position. When the player dies, the score is shown at half speed instead of the level reloading.
 * NextLevel hides the score and returns to MainMenu.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndlessMode : GameController
{
	[SerializeField]
	private GameObject[] enemys;

	[SerializeField]
	private Text scoreText;

	private int scoreEndless;

	[SerializeField]
	private RectTransform perkList;

	private void Start()
	{
		if (!Application.isMobilePlatform)
		{
			// On non-mobile platforms the perk list is shifted 210 units left.
			this.perkList.localPosition -= new Vector3(210f, 0f, 0f);
		}
		UnityEngine.Object.Instantiate(Resources.Load("ScoreCanvas"));
	}

	public override void GameStarted()
	{
		base.GameStarted();
		this.SpawnEnemy();
	}

	public override void EnemyKilled()
	{
		// The base call rebuilds the camera targets before SpawnEnemy runs, so the new enemy only
		// becomes a target at a later retarget.
		base.EnemyKilled();
		this.scoreEndless++;
		this.scoreText.text = "Kills:" + this.scoreEndless.ToString();
		this.SpawnEnemy();
	}

	private void SpawnEnemy()
	{
		Debug.Log("Enemy spawned");
		GameObject prefab = this.enemys[UnityEngine.Random.Range(0, this.enemys.Length)];
		GameObject enemy = UnityEngine.Object.Instantiate<GameObject>(prefab);
		// Integer ranges give x from -35 to 14 and y from 2 to 29, on the z = 0 plane.
		enemy.transform.position = new Vector3(UnityEngine.Random.Range(-35, 15), UnityEngine.Random.Range(2, 30), 0f);
	}

	public override void PlayerKilled()
	{
		base.StartCoroutine(this.IShowScore());
	}

	private IEnumerator IShowScore()
	{
		Time.timeScale = 0.5f;
		Loading.instance.Show();
		yield return new WaitForSeconds(0.3f);
		ScoreUI.instance.Show();
	}

	public void NextLevel()
	{
		base.StartCoroutine(this.INextLevel());
	}

	private IEnumerator INextLevel()
	{
		ScoreUI.instance.Hide();
		yield return new WaitForSeconds(1.2f);
		SceneManager.LoadScene("MainMenu");
	}
}

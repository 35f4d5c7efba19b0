/*
 * Base match controller for Arena, EndlessMode and MainGame, reachable through the static
 * instance. Awake finds the Player and AI-tagged objects, freezes them and adds their Head
 * children as camera targets. In the Ready state, pressing Return starts IGameReady. That fades
 * out the ready panel, runs the countdown for startDelay seconds, sets InGame, unfreezes the
 * characters and calls the virtual GameStarted hook. Escape switches between InGame and Paused.
 * Subclasses override EnemyKilled and PlayerKilled to decide what follows a kill or a death.
 */
using CnControls;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// The flow is Ready, then Starting during the countdown, then InGame, with Paused entered and
	/// left by Escape.
	/// </summary>
	public enum GameState
	{
		Ready,
		Starting,
		InGame,
		Paused,
		Ended
	}

	public GameController.GameState currentState;

	internal BulletTime bulletTime;

	internal XRay xRay;

	internal Timer timer;

	public GameCamera gameCamera;

	public GameObject pausePanel;

	public GameObject gameUI;

	public GameObject gameAndroidUI;

	public SimpleJoystick androidJoystick;

	/// <summary>
	/// Assigned in the constructor, so it points to the most recently constructed controller.
	/// </summary>
	public static GameController instance;

	[Header("Game Settings:")]
	public int startDelay = 3;

	public bool skipStart;

	internal GameObject player;

	internal List<GameObject> AI = new List<GameObject>();

	public int score;

	public float time;

	public GameController()
	{
		GameController.instance = this;
	}

	private void Awake()
	{
		this.bulletTime = base.GetComponent<BulletTime>();
		this.xRay = base.GetComponent<XRay>();
		this.timer = base.GetComponent<Timer>();
		this.player = GameObject.FindGameObjectWithTag("Player");
		this.AI.AddRange(GameObject.FindGameObjectsWithTag("AI"));
		// Characters stay frozen until ActivateCharacters runs.
		this.DisableCharacters();
		if (this.gameCamera != null)
		{
			if (this.player != null)
			{
				this.gameCamera.targets.Add(this.player.transform.Find("Head"));
			}
			foreach (GameObject enemy in this.AI)
			{
				this.gameCamera.targets.Add(enemy.transform.Find("Head"));
			}
		}
		// skipStart goes straight to InGame without the countdown and without calling GameStarted.
		if (this.skipStart)
		{
			this.currentState = GameController.GameState.InGame;
			this.ActivateCharacters();
		}
		GameObject blurUI = GameObject.FindGameObjectWithTag("Blur_UI");
		if (blurUI != null)
		{
			blurUI.GetComponent<Image>().material.SetFloat("_Size", 10.3f);
		}
		if (this.androidJoystick != null)
		{
			if (Application.isMobilePlatform)
			{
				this.androidJoystick.gameObject.SetActive(true);
			}
			else
			{
				this.androidJoystick.gameObject.SetActive(false);
			}
		}
	}

	public void GameReady()
	{
		if (this.currentState == GameController.GameState.Ready)
		{
			base.StartCoroutine(this.IGameReady());
		}
	}

	public void GameResume()
	{
		if (this.pausePanel != null)
		{
			this.currentState = GameController.GameState.InGame;
			Time.timeScale = 1f;
			this.pausePanel.SetActive(false);
			this.gameUI.SetActive(true);
			this.gameAndroidUI.SetActive(true);
		}
	}

	public void GamePause()
	{
		if (this.pausePanel != null)
		{
			this.pausePanel.SetActive(true);
			this.currentState = GameController.GameState.Paused;
			this.gameUI.SetActive(false);
			this.gameAndroidUI.SetActive(false);
		}
	}

	public void Update()
	{
		// Pausing holds timeScale at 0.001 rather than 0, and this reapplies it every frame;
		// GameResume restores 1.
		if (this.currentState == GameController.GameState.Paused)
		{
			Time.timeScale = 0.001f;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (this.currentState == GameController.GameState.InGame)
			{
				// The return stops the same key press from reaching the Paused check below and
				// resuming straight away.
				this.GamePause();
				return;
			}
			if (this.currentState == GameController.GameState.Paused)
			{
				this.GameResume();
				return;
			}
		}
		if (Input.GetKeyDown(KeyCode.Return))
		{
			this.GameReady();
		}
		if (this.currentState == GameController.GameState.InGame)
		{
			// The time adds scaled delta, so it slows during bullet time and almost stops while
			// paused.
			this.time += Time.deltaTime;
		}
	}

	public virtual void GameStarted()
	{
	}

	private IEnumerator IGameReady()
	{
		// A failed ad request is swallowed so the start sequence still runs.
		try
		{
			AdmobHelper.instance.RequestAD();
		}
		catch (Exception)
		{
		}
		this.currentState = GameController.GameState.Starting;
		CanvasGroup readyUI = GameObject.FindGameObjectWithTag("Ready_UI").GetComponent<CanvasGroup>();
		if (readyUI != null)
		{
			// The ready panel fades out in roughly ten 0.1 steps, one per physics step, before it
			// is hidden.
			for (float i = 1f; i > 0f; i -= 0.1f)
			{
				readyUI.alpha = i;
				yield return new WaitForFixedUpdate();
			}
			readyUI.gameObject.SetActive(false);
		}
		// The timer display counts down while this coroutine waits out the same startDelay.
		this.timer.Play(this.startDelay);
		yield return new WaitForSeconds(this.startDelay);
		this.currentState = GameController.GameState.InGame;
		this.ActivateCharacters();
		this.pausePanel.SetActive(false);
		this.gameUI.SetActive(true);
		this.gameAndroidUI.SetActive(true);
		// The subclass hook runs only after the state is InGame and the characters can move.
		this.GameStarted();
	}

	public void ActivateCharacters()
	{
		if (this.player != null)
		{
			this.player.GetComponent<CharacterController>().enabled = true;
			// Dynamic hands the spine body to physics; DisableCharacters sets it back to Kinematic
			// to hold it still.
			this.player.transform.Find("Spine_Lower").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
		}
		foreach (GameObject enemy in this.AI)
		{
			enemy.GetComponent<CharacterAIController>().enabled = true;
			enemy.transform.Find("Spine_Lower").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
		}
	}

	public void DisableCharacters()
	{
		if (this.player != null)
		{
			this.player.GetComponent<CharacterController>().enabled = false;
			this.player.transform.Find("Spine_Lower").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		}
		foreach (GameObject enemy in this.AI)
		{
			enemy.GetComponent<CharacterAIController>().enabled = false;
			enemy.transform.Find("Spine_Lower").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		}
	}

	public void RetargetCamera()
	{
		if (this.gameCamera != null)
		{
			// The lists are rebuilt from the current tags rather than edited, so MainGame's
			// AI.Count check reflects only AI-tagged objects found here.
			this.gameCamera.targets.Clear();
			this.AI.Clear();
			this.player = GameObject.FindGameObjectWithTag("Player");
			this.AI.AddRange(GameObject.FindGameObjectsWithTag("AI"));
			if (this.player != null)
			{
				this.gameCamera.targets.Add(this.player.transform.Find("Head"));
			}
			foreach (GameObject enemy in this.AI)
			{
				this.gameCamera.targets.Add(enemy.transform.Find("Head"));
			}
		}
	}

	public virtual void EnemyKilled()
	{
		this.RetargetCamera();
	}

	public void LoadLevel(string levelName)
	{
		base.StartCoroutine(this.ILoadLevel(levelName));
	}

	public IEnumerator ILoadLevel(string levelName)
	{
		// Trace from 0: loads 1 to 3 raise the counter to 3. Load 4 shows an ad and resets to 0,
		// then adds 1. After that, an ad shows on every third load.
		if (PlayerPrefs.GetInt("ArenaShowedADS") == 3)
		{
			AdmobHelper.instance.ShowAD();
			PlayerPrefs.SetInt("ArenaShowedADS", 0);
		}
		PlayerPrefs.SetInt("ArenaShowedADS", PlayerPrefs.GetInt("ArenaShowedADS") + 1);
		SceneManager.LoadScene(levelName);
		yield return null;
	}

	public virtual void PlayerKilled()
	{
		base.StartCoroutine(this.IPlayerKilled());
	}

	private IEnumerator IPlayerKilled()
	{
		yield return new WaitForSeconds(3f);
		Loading.instance.Show();
		yield return new WaitForSeconds(1.2f);
		// The current scene reloads about 4.2 seconds after the death.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void KillAll()
	{
		for (int i = 0; i < this.AI.Count; i++)
		{
			// Kills each listed AI by applying an overwhelming amount of damage.
			this.AI[i].GetComponent<CharacterParams>().Damage(99999999);
		}
	}
}

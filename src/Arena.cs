/*
 * Runs wave-based enemy spawning on top of GameController. After GameStarted, a coroutine waits
 * startDelay seconds and then fades in the kills panel. While the state is InGame, FixedUpdate
 * adds up time and calls NextWave every nextWaveDelay seconds. Each kill also calls NextWave and
 * restarts that countdown. NextWave moves to the next wave, spawns one enemy from the Resources
 * "Enemy" prefab with that wave's stats and weapons, then rebuilds the camera targets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Arena : GameController
{
	public int currentWave;

	public int killedEnemys;

	private float nextWaveTimer;

	private ArenaUI arenaUI;

	public List<Transform> spawnPoints = new List<Transform>();

	public List<Wave> waves = new List<Wave>();

	public float nextWaveDelay = 30f;

	private void Start()
	{
		this.arenaUI = base.GetComponent<ArenaUI>();
	}

	public override void GameStarted()
	{
		base.StartCoroutine(this.IGameStarter());
		base.GameStarted();
	}

	private IEnumerator IGameStarter()
	{
		yield return new WaitForSeconds(this.startDelay);
		// Alpha rises by 0.01 per physics step, so the panel takes about 100 fixed updates to go
		// from 0 to nearly 1.
		for (float i = 0f; i < 1f; i += 0.01f)
		{
			this.arenaUI.killsGroup.alpha = i;
			yield return new WaitForFixedUpdate();
		}
	}

	public void FixedUpdate()
	{
		if (this.currentState == GameController.GameState.InGame)
		{
			// Unscaled delta keeps waves at real-time pace during bullet time and the paused 0.001
			// time scale.
			this.nextWaveTimer += Time.fixedUnscaledDeltaTime;
		}
		if (this.nextWaveTimer >= this.nextWaveDelay)
		{
			this.nextWaveTimer = 0f;
			this.NextWave();
		}
	}

	public override void EnemyKilled()
	{
		// Zeroing the timer before spawning makes each kill restart the full nextWaveDelay
		// countdown.
		this.nextWaveTimer = 0f;
		this.NextWave();
		this.killedEnemys++;
		this.arenaUI.NewKill();
	}

	public void NextWave()
	{
		this.currentWave++;
		// Example: with 3 waves, currentWave 2 becomes 3, which is past the end, so a random index
		// from 0 to 2 is chosen. From then on, each later wave is a random pick from the whole
		// list.
		if (this.currentWave >= this.waves.Count)
		{
			this.currentWave = UnityEngine.Random.Range(0, this.waves.Count);
		}
		this.SpawnEnemys();
		this.RetargetCamera();
	}

	public void SpawnEnemys()
	{
		// Each call spawns exactly one enemy at one randomly chosen spawn point.
		GameObject enemy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Enemy"));
		enemy.transform.position = this.spawnPoints[UnityEngine.Random.Range(0, this.spawnPoints.Count)].position;
		CharacterParams charParams = enemy.GetComponent<CharacterParams>();
		charParams.health = this.waves[this.currentWave].health;
		charParams.maxHealth = this.waves[this.currentWave].health;
		charParams.movementSpeed = this.waves[this.currentWave].speed;
		charParams.randomize = this.waves[this.currentWave].randomizeSize;
		charParams.randomizePower = this.waves[this.currentWave].randomizePower;
		charParams.handLength = this.waves[this.currentWave].handLength;
		charParams.handSize = this.waves[this.currentWave].handSize;
		charParams.legsLength = this.waves[this.currentWave].legsLength;
		charParams.legsSize = this.waves[this.currentWave].legsSize;
		charParams.bodySize = this.waves[this.currentWave].bodySize;
		charParams.bodyLength = this.waves[this.currentWave].bodyLength;
		charParams.headSize = this.waves[this.currentWave].headSize;
		CharacterWeapons charWeapons = enemy.GetComponent<CharacterWeapons>();
		charWeapons.rightHand = this.waves[this.currentWave].rightHandWeapon;
		charWeapons.leftHand = this.waves[this.currentWave].leftHandWeapon;
	}
}

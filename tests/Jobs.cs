/*
 * End-to-end tests of the game, each driving it the way a player would. Start sets up a run from
 * preference entries such as "int OpenedLevels 1", a mobile flag and a scene name, and StartGame
 * does the same for a level. Do then runs text commands that click, press keys, set the axis,
 * report hits and wait. Objects are looked up by name and their components checked against exact
 * values at chosen times. Many waits sit just before and just after a transition, so that together
 * they pin down how long it takes. Several tests call Start a second time to check another setup.
 */
using System.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// One test a job of the game, started from the MainMenu as a player starts it.
/// </summary>
public class Jobs
{
	/// <summary>
	/// Read on each use rather than cached, so after a Start or a level load it gives whichever
	/// controller is current then.
	/// </summary>
	static GameController Game => GameController.instance;

	/// <summary>
	/// Colour of the Image on the first child of the named object; the fresh-save test expects gray
	/// for the Pistol.
	/// </summary>
	static Color Image(string weapon) => Any(weapon).transform.GetChild(0).GetComponent<Image>().color;

	[Fact]
	public void MenuPanelsSwitchAndDropRequestsDuringASwitch()
	{
		Start();
		GameObject main = Obj("MainPanel");
		// The settings click comes while the shop switch is still running and is dropped: 0.9 s
		// later MainPanel is still hiding, ShopPanel is showing and SettingsPanel never becomes
		// active.
		Do("click Menu OpenShop", "click Menu OpenSettings", "wait 0.9");
		Assert.Equal("Hide", main.GetComponent<Animator>().state);
		Assert.Equal("Show", Get<Animator>("ShopPanel").state);
		Assert.True(main.activeSelf);
		Assert.False(Any("SettingsPanel").activeSelf);
		// MainPanel turns inactive only once its hide ends, somewhere between 0.9 s and 1.0 s
		// after the clicks.
		Do("wait 0.1");
		Assert.False(main.activeSelf);
	}

	[Fact]
	public void ConfirmExitQuits()
	{
		Start();
		Do("click Menu OpenExit", "wait 1", "click Menu ConfirmExit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OpenLevelsLoadsTheNextLevelOnDesktopAndOpensTheListOnMobile()
	{
		// Captures the game's printed output, so the interstitial ad message can be looked for in
		// it.
		var output = Output();
		Start("int OpenedLevels 1");
		// On desktop OpenLevels loads the next level at once: at 1.1 s the mosaic is past 50 and
		// the scene is still MainMenu, and by 1.3 s Level2 is loaded, one past OpenedLevels.
		Do("click Menu OpenLevels", "wait 1.1");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.True(Get<Mosaic>("Loading").factor > 50f);
		Assert.Contains("ad: an interstitial was shown", output.ToString());
		Do("wait 0.2");
		Assert.Equal("Level2", Engine.scene);
		// On mobile the same button opens the level list and stays in MainMenu.
		Start(mobile: true);
		Do("click Menu OpenLevels", "wait 1.3");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.True(Obj("LevelsPanel").activeSelf);
	}

	[Fact]
	public void LevelsUnlockUpToOpenedLevelsPlusOne()
	{
		Start("int OpenedLevels 1", mobile: true);
		Do("click Menu OpenLevels", "wait 1");
		// With OpenedLevels at 1, Level1 and Level2 (one past the opened count) are interactable
		// and Level3 is not; LevelsCount shows 2.
		Assert.Equal(new[] { true, true, false }, new[] { "Level1", "Level2", "Level3" }.Select(l => Get<Button>(l).interactable));
		Assert.Equal("Level:2", Get<Text>("LevelsCount").text);
	}

	[Fact]
	public void EndlessModeLoadsAfterTheMosaic()
	{
		Start();
		// The scene changes only after the loading mosaic, somewhere between 1.1 s and 1.3 s.
		Do("click Menu EndlessMode", "wait 1.1");
		Assert.Equal("MainMenu", Engine.scene);
		Do("wait 0.2");
		Assert.Equal("EndlessMode", Engine.scene);
	}

	[Fact]
	public void ShopTabsFadeAndAFreshSaveShowsItsCoins()
	{
		Start();
		// Tab changes fade the groups over about a second, so each click is followed by a 1.1 s
		// wait before alphas are read.
		Do("click Menu OpenShop", "wait 1", "click ShopPanel OpenWeaponsShop", "wait 1.1");
		Assert.Equal(0f, Get<CanvasGroup>("selectItemsGroup").alpha);
		Assert.Equal(1f, Get<CanvasGroup>("weaponsGroup").alpha);
		Assert.Equal("0", Get<Text>("Money").text);
		Assert.Equal(Color.gray, Image("Pistol"));
		Do("click ShopPanel OpenPerksShop", "wait 1.1", "click ShopPanel OpenSelectItem", "wait 1.1");
		// After returning to select items, selectItemsGroup is the only visible group.
		Assert.Equal(new[] { 1f, 0f, 0f }, new[] { "selectItemsGroup", "weaponsGroup", "perksGroup" }.Select(g => Get<CanvasGroup>(g).alpha));
	}

	[Fact]
	public void DailyBonusLightsTheStreakAndPaysOncePerDay()
	{
		Start("int LastDay " + Day(2));
		Assert.Equal(new[] { 1f, 1f, 1f, 0f, 0f }, Enumerable.Range(1, 5).Select(d => Get<CanvasGroup>("Day" + d).alpha));
		// Completing the bonus pays 500 and fades back to MainPanel; a second click on the same
		// day leaves Money at 500.
		Do("click DailyBonus Complete", "wait 1.1");
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0f, Get<CanvasGroup>("DailyBonus").alpha);
		Assert.Equal(1f, Get<CanvasGroup>("MainPanel").alpha);
		Do("click DailyBonus Complete");
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		// The days between today and the same date a month earlier give LastDayGet's count, 31
		// after a 31-day month for example. Money reads 300 rather than 800, so this Start begins
		// from a save without the earlier 500, and the payout changes with the stored days.
		Start("int LastDay " + Day(1) + ";int LastDayGet " + Day((System.DateTime.Today - System.DateTime.Today.AddMonths(-1)).Days));
		Do("click DailyBonus Complete");
		Assert.Equal(300, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void SettingsShowOneTabAndGrayItsButton()
	{
		Start();
		Do("click Menu OpenSettings", "wait 1");
		Assert.True(Any("gamePanel").activeSelf);
		Assert.Equal(Color.gray, Get<Button>("gameButton").colors.normalColor);
		// Switching tabs hides the game panel, shows the sound panel and moves the gray to the
		// sound button, leaving the game button white.
		Do("click soundButton");
		Assert.False(Any("gamePanel").activeSelf);
		Assert.True(Any("soundPanel").activeSelf);
		Assert.Equal(Color.white, Get<Button>("gameButton").colors.normalColor);
		Assert.Equal(Color.gray, Get<Button>("soundButton").colors.normalColor);
	}

	[Fact]
	public void LocalizedTextFollowsTheLanguage()
	{
		Start();
		// ru-RU gives the Russian title, while a bare "ru" gives the English one. The test ends on
		// "en" because LanguageManager.Instance is shared with later tests.
		LanguageManager.Instance.ChangeLanguage("ru-RU");
		Assert.Equal("Стикмен: бой", Get<Text>("Title").text);
		LanguageManager.Instance.ChangeLanguage("ru");
		Assert.Equal("Stickman fight", Get<Text>("Title").text);
		LanguageManager.Instance.ChangeLanguage("en");
	}

	[Fact]
	public void ReturnCountsDownAndStartsTheLevel()
	{
		Start(scene: "Level1");
		// A level started this way waits in Ready: Escape does not pause it, the player controller
		// is off and the enemies are kinematic.
		Do("key Escape");
		Assert.Equal(GameController.GameState.Ready, Game.currentState);
		Assert.False(Get<CharacterController>("Player").enabled);
		Assert.Equal(RigidbodyType2D.Kinematic, Body("Enemy1").bodyType);
		// Return starts a three-second countdown: at 0.5 s the timer reads 3, and by 3.4 s it
		// reads GO with play running, AI on and bodies dynamic.
		Do("key Return", "wait 0.5");
		Assert.False(Any("ReadyUI").activeSelf);
		Assert.Equal("3", Get<Text>("TimerText").text);
		Do("wait 2.9");
		Assert.Equal("GO", Get<Text>("TimerText").text);
		Assert.Equal(GameController.GameState.InGame, Game.currentState);
		Assert.True(Get<CharacterAIController>("Enemy1").enabled);
		Assert.Equal(RigidbodyType2D.Dynamic, Body("Player").bodyType);
		Assert.True(Any("GameUI").activeSelf);
		Assert.False(Any("PausePanel").activeSelf);

		Start();
		var build = Engine.buildScene;
		// Wraps scene building so the newest object named Game gets skipStart set right after each
		// build; Last picks the most recently added one.
		Engine.buildScene = s => { build(s); Engine.objects.Last(o => o.name == "Game").GetComponent<GameController>().skipStart = true; };
		// With skipStart set, Level1 loaded from the menu goes straight to InGame with the player
		// enabled, skipping the Ready countdown.
		Do("click Menu LoadLevel Level1", "wait 1.3");
		Assert.Equal(GameController.GameState.InGame, Game.currentState);
		Assert.True(Get<CharacterController>("Player").enabled);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		StartGame("Level1");
		// The short wait lets the pause take effect; pausing sets timeScale to 0.001, not 0.
		Do("key Escape", "wait 0.02");
		Assert.Equal(GameController.GameState.Paused, Game.currentState);
		Assert.Equal(0.001f, Time.timeScale);
		Assert.True(Any("PausePanel").activeSelf);
		Assert.False(Any("GameUI").activeSelf);
		Do("key Escape");
		Assert.Equal(GameController.GameState.InGame, Game.currentState);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Any("PausePanel").activeSelf);
	}

	[Fact]
	public void InputPushesThePlayerAndEnemiesChaseIt()
	{
		StartGame("Level1");
		Do("axis -1", "wait 0.1");
		// Expected x velocity is -200 * 0.02 * 5 = -20: five 0.02 s steps fit in the 0.1 s wait
		// with axis -1, matched to three decimals.
		Assert.Equal(-200f * 0.02f * 5, Body("Player").velocity.x, 3);
		Assert.True(Body("Enemy1").velocity.x < 0f);
	}

	[Fact]
	public void KillAllKillsEveryEnemyOnce()
	{
		StartGame("Arena");
		GameObject enemy = Obj("Enemy1");
		// KillAllPerk untags the enemy, turns its AI off, counts one kill and removes its head
		// from the camera targets.
		Do("click KillAllPerk", "wait 0.1");
		Assert.Equal("Untagged", enemy.tag);
		Assert.False(enemy.GetComponent<CharacterAIController>().enabled);
		Assert.Equal(1, ((Arena)Game).killedEnemys);
		Assert.DoesNotContain(enemy.transform.Find("Head"), Game.gameCamera.targets);
		// Another 0.1 s must leave the dead enemy's velocity unchanged and must not count the kill
		// again.
		float velocity = Body("Enemy1").velocity.x;
		Do("wait 0.1");
		Assert.Equal(velocity, Body("Enemy1").velocity.x);
		Assert.Equal(1, ((Arena)Game).killedEnemys);
	}

	[Fact]
	public void WinningALevelShowsTheScoreAndOpensTheNext()
	{
		StartGame("Level1");
		// Winning halves timeScale and starts the mosaic.
		Do("click KillAllPerk", "wait 0.02");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Get<Mosaic>("Loading").enabled);
		Do("wait 2");
		Assert.Equal(1f, Get<CanvasGroup>("ScorePanel").alpha);
		Assert.Matches(@"^Time:[1-9]", Get<Text>("ScoreTime").text);
		// Two seconds later the score panel shows a time starting with a nonzero digit. NextLevel
		// then loads Level2 and saves OpenedLevels as 1.
		Do("click Game NextLevel", "wait 1.1");
		Assert.Equal("Level2", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("OpenedLevels"));
	}

	[Fact]
	public void PlayerDeathReloadsTheLevel()
	{
		StartGame("Level2");
		GameObject player = Obj("Player");
		// 100 damage kills the player. After 3.1 s its controller is off and the mosaic has begun.
		Do("click Player Damage 100", "wait 3.1");
		Assert.False(player.GetComponent<CharacterController>().enabled);
		Assert.True(Get<Mosaic>("Loading").factor > 0f);
		Do("wait 1.2");
		// Comparing with null checks that the old Player was destroyed. Level2 has been reloaded
		// and waits in Ready.
		Assert.True(player == null);
		Assert.Equal("Level2", Engine.scene);
		Assert.Equal(GameController.GameState.Ready, Game.currentState);
	}

	[Fact]
	public void EachArenaKillSpawnsTheNextWave()
	{
		StartGame("Arena");
		// Killing Enemy1 spawns a clone with 200 health, speed 250, hand and body size 1.5, and a
		// Katana and a Pistol. It stands 10 units to one side, and KillsText reads 1.
		Do("click Enemy1 Damage 100", "wait 0.1");
		GameObject enemy = Obj("Enemy(Clone)");
		var stats = enemy.GetComponent<CharacterParams>();
		var weapons = enemy.GetComponent<CharacterWeapons>();
		Assert.Equal((200, 250f, 1.5f, 1.5f), (stats.health, stats.movementSpeed, stats.handSize, stats.bodySize));
		Assert.Equal((Weapon.WeaponType.Katana, Weapon.WeaponType.Pistol), (weapons.leftHand, weapons.rightHand));
		Assert.Equal(10f, System.Math.Abs(enemy.transform.position.x));
		Assert.Equal("1", Get<Text>("KillsText").text);
		// The kills counter is still visible after 5 s. Thirty seconds in, a second clone exists
		// with 400 health, so health rises from one wave to the next.
		Do("wait 5");
		Assert.True(Get<CanvasGroup>("Kills").alpha > 0f);
		Do("wait 25");
		Assert.Equal(2, Count("Enemy(Clone)"));
		Assert.Equal(400, Engine.objects.Last(o => o.name == "Enemy(Clone)").GetComponent<CharacterParams>().health);
	}

	[Fact]
	public void EndlessSpawnsOneEnemyAfterAnotherUntilThePlayerDies()
	{
		StartGame("EndlessMode");
		Vector3 position = Obj("Enemy(Clone)").transform.position;
		// The endless enemy spawns with x in -35..14 and y in 2..29.
		Assert.InRange(position.x, -35f, 14f);
		Assert.InRange(position.y, 2f, 29f);
		// After the kill Score reads Kills:1 and exactly one object is tagged AI.
		Do("click Enemy(Clone) Damage 100", "wait 2.1");
		Assert.Equal("Kills:1", Get<Text>("Score").text);
		Assert.Single(GameObject.FindGameObjectsWithTag("AI"));
		// Player death halves timeScale and shows the score panel. NextLevel there returns to
		// MainMenu rather than loading a level.
		Do("click Player Damage 100", "wait 2");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(1f, Get<CanvasGroup>("ScorePanel").alpha);
		Do("click Game NextLevel", "wait 2.5");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void BulletTimeSlowsTimeForItsRealSeconds()
	{
		StartGame("Level1");
		// Bullet time holds timeScale at 0.2 at 1.9 s and is back to 1 by 2.1 s, so it lasts about
		// two seconds of the waits even while game time runs slower.
		Do("click BulletTimePerk", "wait 1.9");
		Assert.Equal(0.2f, Time.timeScale);
		Do("wait 0.2");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AnEnemyDeathShowsTheXRayKillCam()
	{
		StartGame("Arena");
		Transform head = Obj("Enemy1").transform.Find("Head");
		// The aim point is 2 units toward -z from the enemy's head. The kill cam must get more
		// than halfway there from its starting distance.
		Vector3 aim = head.position + new Vector3(0f, 0f, -2f);
		float before = Vector3.Distance(Game.gameCamera.transform.position, aim);
		// Within 0.5 s of the kill the X-ray is on and targets that head; 1.6 s later both the
		// X-ray and the camera are back to normal.
		Do("click Enemy1 Damage 100", "wait 0.5");
		Assert.Equal(XRay.XRayState.InXRay, Game.xRay.currentState);
		Assert.Same(head, Game.gameCamera.xRayTarget);
		Assert.True(Vector3.Distance(Game.gameCamera.transform.position, aim) < before / 2f);
		Do("wait 1.6");
		Assert.Equal(XRay.XRayState.Normal, Game.xRay.currentState);
		Assert.False(Game.gameCamera.inXRay);
	}

	[Fact]
	public void CharactersHoldTheirWeapons()
	{
		Start("string SelectedWeapon Katana", scene: "Level1");
		// Names of the objects under a hand, joined with commas; an empty hand gives "".
		string Held(string character, string hand) => string.Join(",", Enumerable.Range(0, Obj(character).transform.Find(hand).childCount).Select(i => Obj(character).transform.Find(hand).GetChild(i).name));
		Assert.Equal(("Katana(Clone)", "Katana(Clone)"), (Held("Player", "LeftHandUpper"), Held("Player", "RightHandUpper")));
		Assert.Equal(("Stick(Clone)", "Katana(Clone)"), (Held("Enemy1", "LeftHandUpper"), Held("Enemy1", "RightHandUpper")));
		// Seeding the shared generator with 3 makes MakeRandomWeapon's draw repeatable. The assert
		// compares the held objects with whatever types were picked, not with fixed ones.
		UnityEngine.Random.generator = new System.Random(3);
		Do("click Player MakeRandomWeapon", "wait 0.02");
		var weapons = Get<CharacterWeapons>("Player");
		string Name(Weapon.WeaponType type) => type == Weapon.WeaponType.None ? "" : type + "(Clone)";
		Assert.Equal((Name(weapons.leftHand), Name(weapons.rightHand)), (Held("Player", "LeftHandUpper"), Held("Player", "RightHandUpper")));
		// A save without SelectedWeapon leaves both of the player's hands empty.
		Start(scene: "Level1");
		Assert.Equal("", Held("Player", "LeftHandUpper") + Held("Player", "RightHandUpper"));
	}

	[Fact]
	public void GunsFireBulletsThatBreakOnHits()
	{
		Start("string SelectedWeapon Pistol", scene: "Level1");
		// No bullets appear during the first 2 s in Ready. After Return and the countdown, each
		// further second adds two bullets moving 10 units per second vertically, and the left hand
		// moves upward.
		Do("wait 2");
		Assert.Equal(0, Count("Bullet(Clone)"));
		Do("key Return", "wait 4.1");
		int fired = Count("Bullet(Clone)");
		Do("wait 1");
		Assert.Equal(fired + 2, Count("Bullet(Clone)"));
		Assert.Equal(10f, System.Math.Abs(Get<Rigidbody2D>("Bullet(Clone)").velocity.y), 3);
		Assert.True(Obj("Player").transform.Find("LeftHandUpper").GetComponent<Rigidbody2D>().velocity.y > 0f);
		GameObject bullet = Obj("Bullet(Clone)");
		// A bullet that hits Ground is destroyed and leaves one Sparks object.
		Do("hit Bullet(Clone) Ground", "wait 0.02");
		Assert.True(bullet == null);
		Assert.Equal(1, Count("Sparks(Clone)"));
		bullet = Obj("Bullet(Clone)");
		// A bullet that hits Player is destroyed. A ground hit with effects turned off also adds
		// no sparks, so the count stays at 1.
		Do("hit Bullet(Clone) Player", "wait 0.02");
		GameSettings.Instance.effects = false;
		Do("hit Bullet(Clone) Ground", "wait 0.02");
		GameSettings.Instance.effects = true;
		Assert.True(bullet == null);
		Assert.Equal(1, Count("Sparks(Clone)"));
	}

	[Fact]
	public void CamerasFollowTurnAndBounce()
	{
		StartGame("Level1");
		// The game camera is checked to whole units: x 3 and z -8.
		Assert.Equal(3f, Game.gameCamera.transform.position.x, 0);
		Assert.Equal(-8f, Game.gameCamera.transform.position.z, 0);
		Start();
		Get<CameraRotator>("MainCamera").currentAngle = 1;
		// Start values of 9 and 0 mean any real height replaces them on the first step.
		float low = 9f, high = 0f;
		// 300 steps of 0.02 s make 6 s. The Stickman's height ranges from 0.5 to 3, each rounded
		// to one decimal.
		for (int i = 0; i < 300; i++)
		{
			Do("wait 0.02");
			low = System.Math.Min(low, Obj("Stickman").transform.position.y);
			high = System.Math.Max(high, Obj("Stickman").transform.position.y);
		}
		Assert.Equal((0.5f, 3f), (System.MathF.Round(low, 1), System.MathF.Round(high, 1)));
		// The menu camera must end near a 30-degree yaw. Only the quaternion's y is compared, sin
		// 15° ≈ 0.26, to two decimals.
		Quaternion turned = Obj("MainCamera").transform.rotation, aim = Quaternion.Euler(0f, 30f, 0f);
		Assert.Equal(aim.y, turned.y, 2);
	}

	[Fact]
	public void LoadingMosaicShowsAndHides()
	{
		Start();
		Mosaic mosaic = Get<Mosaic>("Loading");
		// The menu's mosaic disables itself within 3.1 s.
		Do("wait 3.1");
		Assert.False(mosaic.enabled);
		// Show drives factor to 100 and Hide drives it to 0, each within about 2 s. The component
		// stays enabled at 0 and switches off within another second.
		Do("click Loading Show", "wait 2.1");
		Assert.Equal((100f, true), (mosaic.factor, mosaic.enabled));
		Do("click Loading Hide", "wait 2.1");
		Assert.Equal((0f, true), (mosaic.factor, mosaic.enabled));
		Do("wait 1");
		Assert.False(mosaic.enabled);
	}

	[Fact]
	public void SmallUiFadesClosesHintsAndCounts()
	{
		Start();
		Do("wait 2");
		// The one on-screen label reports 20.0 ms and 50 fps, which fits 0.02 s steps; [.,]
		// accepts either decimal separator.
		Assert.Matches(@"^20[.,]0 ms \(50 fps\)$", Engine.labels.Single());
		Do("click Menu LoadLevel Level1", "wait 1.5");
		// At 1.5 s into Level1 the key hint has only partly faded in. Closing the tutorial takes
		// its alpha below 0.6 within 0.1 s, and 4 s later both objects are inactive.
		Assert.InRange(Get<CanvasGroup>("KeyHint").alpha, 0.01f, 0.5f);
		Do("click Tutorial CloseTutorial", "wait 0.1");
		Assert.True(Get<CanvasGroup>("Tutorial").alpha < 0.6f);
		Do("wait 4");
		Assert.False(Any("Tutorial").activeSelf);
		Assert.False(Any("KeyHint").activeSelf);
		// On mobile the key hint is never active.
		Start(mobile: true, scene: "Level1");
		Assert.False(Any("KeyHint").activeSelf);
	}
}

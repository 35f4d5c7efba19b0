/*
 * Each test starts the host from its own saved lines with Start, drives it with command strings,
 * then checks saved prefs, the scene, components and Time.timeScale. The host state is static and
 * shared, so the order of steps within a test matters, and each Start resets it from the given
 * prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class Rules
{
	[Fact]
	public void DailyBonusRestartsALongGapAndPaysNothingTwiceADay()
	{
		// Five days before today is a long gap: only Day1 shows, and LastDay becomes today.
		Start("int LastDay " + Day(5));
		Assert.Equal(new[] { 1f, 0f, 0f, 0f, 0f }, Enumerable.Range(1, 5).Select(d => Get<CanvasGroup>("Day" + d).alpha));
		Assert.Equal(Day(0), PlayerPrefs.GetInt("LastDay"));
		Do("click DailyBonus Complete");
		Assert.Equal(100, PlayerPrefs.GetInt("Money"));
		// LastDayGet set to today means today's bonus was already paid, so Money stays 0.
		Start("int LastDay " + Day(3) + ";int LastDayGet " + Day(0));
		Do("click DailyBonus Complete");
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void ShopSelectsWhatIsOwnedBuysWhatIsAffordableAndFailsOtherwise()
	{
		Start("int Money 450;int Weapon_Stick 1");
		// The Katana sale takes 450 to 150, so it costs 300; buying it does not select it.
		Do("click Menu OpenShop", "wait 1", "click Katana BuyOrSelectWeapon");
		Assert.Equal((150, 1, "", "Buy"), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Weapon_Katana"), PlayerPrefs.GetString("SelectedWeapon"), Get<Animator>("Katana").state));
		Assert.Equal("150", Get<Text>("Money").text);
		Do("click AK47 BuyOrSelectWeapon");
		// 150 is not enough for the AK47, so nothing is paid or granted.
		Assert.Equal((150, 0, "Failed"), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Weapon_AK47"), Get<Animator>("AK47").state));
		Do("click Stick BuyOrSelectWeapon");
		Assert.Equal((150, "Stick"), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetString("SelectedWeapon")));
		Color Colour(string weapon) => Any(weapon).transform.GetChild(0).GetComponent<Image>().color;
		// Green marks the selected weapon, white one that is owned, and gray one that is not
		// owned.
		Assert.Equal(new[] { Color.green, Color.white, Color.gray }, new[] { "Stick", "Katana", "AK47" }.Select(Colour));
	}

	[Fact]
	public void NextLevelNeverLowersOpenedLevelsAndTheLastLevelGoesToTheMenu()
	{
		// Finishing Level1 leaves OpenedLevels at 2 rather than lowering it.
		Start("int OpenedLevels 2", scene: "Level1");
		Do("click Game NextLevel", "wait 1.1");
		Assert.Equal(("Level2", 2), (Engine.scene, PlayerPrefs.GetInt("OpenedLevels")));
		Start(scene: "Level3");
		Do("click Game NextLevel", "wait 1.1");
		Assert.Equal("MainMenu", Engine.scene);
		Do("wait 1");
		Assert.Equal(("MainMenu", 0), (Engine.scene, PlayerPrefs.GetInt("OpenedLevels")));
	}

	[Fact]
	public void EveryThirdLoadFromAGameShowsAnAd()
	{
		Start(scene: "Level1");
		var output = Output();
		for (int load = 1; load <= 4; load++)
		{
			// The output accumulates, so the count is cumulative: zero through the third load and
			// one after the fourth.
			Do("click Game LoadLevel Level1", "wait 0.02");
			Assert.Equal(load == 4 ? 1 : 0, output.ToString().Split('\n').Count(l => l == "ad: an interstitial was shown"));
		}
		Assert.Equal(1, PlayerPrefs.GetInt("ArenaShowedADS"));
	}

	[Fact]
	public void BulletTimeIsOffInSettingsAndWhileXRayRunsAndXRayCutsIn()
	{
		StartGame("Arena");
		// With bulletTime off in settings, the click leaves timeScale at 1.
		GameSettings.Instance.bulletTime = false;
		Do("click BulletTimePerk");
		GameSettings.Instance.bulletTime = true;
		Assert.Equal(1f, Time.timeScale);
		Do("click Enemy1 Damage 100", "wait 0.02", "click Game Stop", "click BulletTimePerk");
		Assert.Equal(1f, Time.timeScale);
		// A kill with the perk active holds time at 0.2, and after 1.1 seconds more it is back to
		// 1.
		Do("wait 2", "click BulletTimePerk", "wait 1.5", "click Enemy(Clone) Damage 1000", "wait 1");
		Assert.Equal(0.2f, Time.timeScale);
		Do("wait 1.1");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ArenaPastItsLastWaveReusesARandomWave()
	{
		StartGame("Arena");
		var arena = (Arena)GameController.instance;
		// Setting the wave to the last one makes the next kill move past the end.
		arena.currentWave = arena.waves.Count - 1;
		Do("click Enemy1 Damage 100", "wait 0.02");
		Assert.InRange(arena.currentWave, 0, arena.waves.Count - 1);
		Assert.Equal(arena.waves[arena.currentWave].health, Get<CharacterParams>("Enemy(Clone)").health);
	}
}

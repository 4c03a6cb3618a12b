/*
 * Checks the game's components against the stub engine with xUnit. Each test starts from
 * Engine.Reset, builds a scene or component, drives it with Frame, Run and Click, and asserts on
 * prefs, objects and captured log lines. Engine state is static, so parallel runs are off.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	const string OtherGame = "com.daldalor.jurassicescape";
	/// <summary>
	/// Collects the test's log; Engine.Reset does not clear it, so counts span all of a test's
	/// phases.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Engine.Reset();
		Console.SetOut(output);
	}

	int Count(string text) => output.ToString().Split('\n').Count(l => l.Contains(text));

	static EnergyCalculator Energy() => new GameObject("EnergyCalculator").AddComponent<EnergyCalculator>();

	[Fact]
	public void EnergyAtStartCountsWholePeriodsSinceTheStoredTimeUpToTen()
	{
		PlayerPrefs.SetInt("Energy", 3);
		PlayerPrefs.SetString("sysString", DateTime.Now.AddSeconds(-250).ToBinary().ToString());
		Energy();
		Engine.Frame();
		// 250 s ago at energy 3 must give 5, two whole periods of the roughly 120 s countdown
		// tested below. With no prefs the expected value is 10, and 15 is cut to 10.
		Assert.Equal(5, PlayerPrefs.GetInt("Energy"));

		Engine.Reset();
		Energy();
		Engine.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("Energy"));

		Engine.Reset();
		PlayerPrefs.SetInt("Energy", 15);
		Energy();
		Engine.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("Energy"));
	}

	[Fact]
	public void LowEnergyGainsOneUnitWhenTheCountdownEnds()
	{
		PlayerPrefs.SetInt("Energy", 1);
		Energy();
		// Run(119) is 5950 frames, 119 s of game time, just short of the countdown.
		Engine.Run(119);
		Assert.Equal(1, PlayerPrefs.GetInt("Energy"));
		Engine.Run(2);
		Assert.Equal(2, PlayerPrefs.GetInt("Energy"));
	}

	[Fact]
	public void PauseBelowFullSchedulesTheRefillAndResumeAddsTheEnergyEarnedAway()
	{
		PlayerPrefs.SetInt("Energy", 7);
		Energy();
		Engine.Frame();
		PlayerPrefs.SetString("sysString", "");
		Engine.Broadcast("OnApplicationPause", true);
		// Three units short of ten at 120 s each: 360 s.
		Assert.Equal(1, Count("notification 1 in 360 s"));
		var stored = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("sysString")));
		Assert.True((DateTime.Now - stored).TotalSeconds < 5);

		PlayerPrefs.SetString("sysString", DateTime.Now.AddSeconds(-250).ToBinary().ToString());
		// A stored time 250 s old adds two units: 7 becomes 9.
		Engine.Broadcast("OnApplicationPause", false);
		Assert.Equal(9, PlayerPrefs.GetInt("Energy"));
	}

	[Fact]
	public void CrossPromotionPaysOnceTheOtherGameIsInstalled()
	{
		PlayerPrefs.SetInt("Energy", 2);
		Scenes.Menu();
		Engine.Frame();
		// (400, 306) lies in the Download texture's screen rect, x 320–480 and y 256–356.
		Engine.Click(400, 306);
		Assert.Equal(1, Count("OpenURL market://details?id=" + OtherGame));
		Engine.Installed.Add(OtherGame);
		Engine.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("Energy"));
		Assert.Equal(1, PlayerPrefs.GetInt("test"));
	}

	[Fact]
	public void CrossPromotionAtStartHidesTheButtonOrClearsTheReward()
	{
		// With the flag set, an installed game hides the Download button; without it the button
		// stays and the flag drops to 0.
		PlayerPrefs.SetInt("test", 1);
		Engine.Installed.Add(OtherGame);
		Scenes.Menu();
		Engine.Frame();
		Assert.False(GameObject.Find("Download").GetComponent<GUITexture>().enabled);

		Engine.Reset();
		PlayerPrefs.SetInt("test", 1);
		Scenes.Menu();
		Engine.Frame();
		Assert.True(GameObject.Find("Download").GetComponent<GUITexture>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("test"));
	}

	[Fact]
	public void CustomInputReadsUnknownAxesAsZero()
	{
		Assert.Equal(0, CustomInput.GetAxis("Unknown"));
		CustomInput.SetAxis("Horizontal", 0.5f);
		Assert.Equal(0.5f, CustomInput.GetAxis("Horizontal"));
	}

	[Fact]
	public void MenuStoreButtonLoadsTheStoreOnRelease()
	{
		string loaded = null;
		Engine.Levels["Store"] = () => loaded = "Store";
		Scenes.Menu();
		Engine.Frame();
		Engine.Click(700, 700);
		Assert.Null(loaded);
		// The "play Button" line is the AudioSource stub's log of a clip named Button.
		Assert.Equal(0, Count("play Button"));
		Engine.Click(134, 304);
		Assert.Equal("Store", loaded);
		Assert.Equal(1, Count("play Button"));
	}

	[Fact]
	public void MenuPageShowsTheAdUnlessNoAdsWasBoughtAndHidesTheBar()
	{
		Scenes.Menu();
		// No frame has run, so the ad must come from Awake code run by Menu's AddComponent calls.
		Assert.Equal(1, Count("ad: full-screen interstitial"));
		Assert.False(gameConfigs.mee.GplusBar.activeSelf);

		Engine.Reset();
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		Scenes.Menu();
		// The first phase's line is still in the log, so a count of 1 means no new ad.
		Assert.Equal(1, Count("ad: full-screen interstitial"));
	}

	[Fact]
	public void AchievementsButtonSignsInThenShowsTheAchievements()
	{
		GSConfig.isSignG = false;
		Scenes.Menu();
		Engine.Frame();
		Engine.Click(128, 112);
		// The extra frame leaves time for the sign-in, which the Play Games stub answers on a
		// later frame.
		Engine.Frame();
		Assert.True(GSConfig.isSignG);
		Assert.Equal(0, Count("showing the achievements"));
		Engine.Click(128, 112);
		Assert.Equal(1, Count("showing the achievements"));
	}

	[Fact]
	public void AchievementsUnlockUpToTheLevelsReached()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 6);
		GSConfig.checkAchievments();
		Assert.Equal(new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3 }, PlayGameServices.unlocked.OrderBy(a => a));
	}

	[Fact]
	public void UnpaidCashPackChangesNothingAndFreesTheButtons()
	{
		Scenes.Store();
		Engine.Frame();
		// (400, 860) hits btn2, x 200–600 and y 800–920; a second refusal shows the button works
		// again after a failure.
		Engine.Click(400, 860);
		Engine.Click(400, 860);
		Assert.Equal(2, Count("refused, unpaid"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
	}

	[Fact]
	public void PaidCashPackAddsItsSumOnceAndIsConsumed()
	{
		GoogleIAB.acceptPayments = true;
		Scenes.Store();
		Engine.Frame();
		Engine.Click(400, 860);
		Engine.Run(1);
		Assert.Equal(10000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Empty(GoogleIAB.owned);
	}

	[Fact]
	public void PaidNoAdsStaysHiddenAndComesBackThroughTheInventory()
	{
		GoogleIAB.acceptPayments = true;
		var store = Scenes.Store();
		Engine.Frame();
		Engine.Click(400, 1020);
		Assert.False(store.btn1.gameObject.activeSelf);

		Engine.Levels["Store"] = () => store = Scenes.Store();
		Application.LoadLevel("Store");
		Engine.Run(0.1f);
		Assert.False(store.btn1.gameObject.activeSelf);

		// PlayerPrefs.DeleteAll leaves the billing stub's owned set holding NoAds. The first frame
		// rebuilds the scene and the second must show btn1. The third, where the stub's delayed
		// answers arrive, must hide btn1 and set NoAdsDone.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("Store");
		Engine.Frame();
		Engine.Frame();
		Assert.True(store.btn1.gameObject.activeSelf);
		Engine.Frame();
		Assert.False(store.btn1.gameObject.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
	}

	[Fact]
	public void PeopleNearTheirDestinationGetANewTargetUnlessTheirAgentIsOff()
	{
		var crowd = new GameObject("CroudManager").AddComponent<CroudManager>();
		var target = new GameObject("Target");
		var elsewhere = new GameObject("Elsewhere");
		elsewhere.transform.position = new Vector3(50, 0, 0);
		crowd.AllTargets = new[] { target };
		// Both people stand on the only target; the second's disabled agent also gets no Update
		// from the engine.
		crowd.AllPeople = new[] { Scenes.Person("Person1", 0, 0), Scenes.Person("Person2", 0, 0) };
		Engine.Frame();
		crowd.AllPeople[1].GetComponent<NavMeshAgent>().enabled = false;
		crowd.AllPeople[0].Target = elsewhere;
		crowd.AllPeople[1].Target = elsewhere;
		Engine.Frame();
		Assert.Same(target, crowd.AllPeople[0].Target);
		Assert.Same(elsewhere, crowd.AllPeople[1].Target);
	}

	[Fact]
	public void BomberNearItsTargetFailsTheLevelUnlessItIsCompleted()
	{
		var manager = Scenes.Level();
		// The bomber starts 30 units from BombSite; at 3.5 units a second it arrives after about
		// 8.6 s, within Run(10).
		Engine.Run(10);
		Assert.True(manager.LevelFailed);
		Assert.Null(GameObject.Find("Bomber"));

		Engine.Reset();
		manager = Scenes.Level();
		manager.LevelCompleted = true;
		Engine.Run(10);
		Assert.False(manager.LevelFailed);
		Assert.NotNull(GameObject.Find("Bomber"));
	}

	[Fact]
	public void FpsLabelShowsTheFrameRate()
	{
		new GameObject("FPS").AddComponent<FPSScript>();
		Engine.Run(2.1f);
		// 2.1 s is 105 frames of 0.02 s, so the single label, rebuilt each frame, reads about 50.
		Assert.Equal(50, Math.Round(float.Parse(Assert.Single(Engine.Labels))));
	}
}

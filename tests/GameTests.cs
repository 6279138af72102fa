/*
 * Drives the example's scenes through Program.Command exactly as typed commands would, captures
 * everything printed, and checks GameState, labels, named objects and the ES2 file. The scene,
 * Time.time, PlayerPrefs, Application and GameState are statics shared by every test, so most
 * tests open with a "load" command: its frame still runs the old scene, then clears the scene,
 * coroutines and pending destroys and builds the new level, whose Awake runs at once but whose
 * Start waits for the next command's frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// GameState and the scene are statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each screen driven as a player would: the example's scenes, its commands and its frames.
/// </summary>
public class GameTests : IDisposable
{
	public GameTests()
	{
		// GetTempFileName creates an empty file, so ES2.Read finds it but gets no keys until
		// something is saved.
		ES2.path = Path.GetTempFileName();
		GameState.IsPause = false;
		GameState.ReadyBackScene = true;
	}

	public void Dispose()
	{
		// File.Delete does not throw when the file is already gone, as after
		// ReadyScreenSavesWhenItIsLeft.
		File.Delete(ES2.path);
	}

	static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		// The output holds Program.Print's report after each command and the ad bridge calls that
		// Debug.Log writes.
		Console.SetOut(output);
		foreach (string command in commands) Program.Command(command);
		return output.ToString();
	}

	static GameObject Named(string name)
	{
		// First throws when no object has the name, failing the test; unlike Count, inactive
		// objects are found too.
		return Engine.scene.First(obj => obj.name == name);
	}

	static int Count(string name)
	{
		return Engine.scene.Count(obj => obj.name == name && obj.activeSelf);
	}

	static string Label(string name)
	{
		return Named(name).GetComponent<UILabel>().text;
	}

	/// <summary>The saved values, in the order Save writes them, numbered from first.</summary>
	static void SetProgress(int first)
	{
		// Nineteen values are three healths, three flags, the crystals and twelve mission scores;
		// SetProgress(1) gives health 1..3, flags 4..6, crystals 7 and MissionScore 8..19.
		int[] values = Enumerable.Range(first, 19).ToArray();
		GameState.PlayerHealth = values[..3];
		GameState.FirstPlayerFlag = values[3];
		GameState.SecondPlayerFlag = values[4];
		GameState.ThirdPlayerFlag = values[5];
		GameState.shuijingNumber = values[6];
		GameState.MissionScore = values[7..];
	}

	static int[] Progress()
	{
		return GameState.PlayerHealth.Concat(new[] { GameState.FirstPlayerFlag, GameState.SecondPlayerFlag,
			GameState.ThirdPlayerFlag, GameState.shuijingNumber }).Concat(GameState.MissionScore).ToArray();
	}

	[Fact]
	public void MainMenuOpensWithTheSavedProgressAndTheBanner()
	{
		SetProgress(1);
		GameState.Save();
		SetProgress(100);
		// "wait 0.1" plays round(0.1 / (1/30)) = 3 frames, the first of which starts the menu
		// built by "load 0".
		string output = Run("load 0", "wait 0.1");
		Assert.Equal(Enumerable.Range(1, 19), Progress());
		Assert.Matches("(?s)initializeApp.*showAdvertisement", output);
		Assert.Same(Mv360Android.Instance, Mv360Android.Instance);

		// A save without Mission1Score: the values before it load, the rest stay as they were.
		File.WriteAllLines(ES2.path, File.ReadAllLines(ES2.path).Where(line => !line.StartsWith("Mission1Score=")));
		SetProgress(100);
		Run("load 0", "wait 0.1");
		// Saved values 1..7 come back, and the twelve scores keep 107..118 from SetProgress(100).
		Assert.Equal(Enumerable.Range(1, 7).Concat(Enumerable.Range(107, 12)), Progress());
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreens()
	{
		// The command's own frame plus 12 frames is about 0.43 s and the level has not changed; 6
		// more frames, about 0.63 s, and it has.
		Run("load 0", "jumpStartSelect", "wait 0.4");
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Run("load 0", "jumpBossSelect");
		// One frame only, so the boss-select scene was built at the end of the very frame the
		// button was pressed.
		Assert.Equal(1, Count("BossSelect"));
		Run("load 0", "achievement", "wait 0.6");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Contains("viewMoreGames", Run("load 0", "jumpGameHelp", "wait 0.6"));
	}

	[Fact]
	public void ExitSavesThenQuits()
	{
		Run("load 0", "wait 0.1");
		GameState.shuijingNumber = 4321;
		Run("Exit", "wait 0.4");
		// The fresh save file is empty, so this fails if anything was written before the half
		// second passed.
		Assert.False(Application.hasQuit || ES2.Exists("shuijingNumber"));
		Run("wait 0.2");
		Assert.True(Application.hasQuit);
		Assert.Equal(4321, ES2.Load<int>("shuijingNumber"));
		// hasQuit is static; left true, it would stop Program.Main's loop in any later run in this
		// process.
		Application.hasQuit = false;
	}

	[Fact]
	public void MissionSelectOpensUnlockedMissionsOnly()
	{
		GameState.MissionScore = new int[12];
		GameState.MissionScore[0] = 10001;
		GameState.MissionScore[1] = 10000;
		GameState.MissionId = 1;
		Run("load 1", "wait 0.1");
		Assert.False(Named("Lock2").activeSelf);
		Assert.True(Named("Lock3").activeSelf);

		TweenAlpha tips = Named("Tips").GetComponent<TweenAlpha>();
		// Tips fades from 1 to 0 over 2 s; 31 frames give factor 31/60 and alpha about 0.48.
		Run("MissionButton3", "wait 1");
		Assert.InRange(tips.value, 0.4f, 0.6f);
		Run("MissionButton3");
		// After one more frame the alpha is about 0.98, which only a tween started again from 1
		// reaches.
		Assert.InRange(tips.value, 0.9f, 1f);
		Assert.Equal(1, GameState.MissionId);

		GameState.ReadyBackScene = false;
		Run("MissionButton2");
		Assert.Equal(2, GameState.MissionId);
		Assert.True(GameState.ReadyBackScene);
		// Count sees the Ready object, so level 5 was built in the button's own frame.
		Assert.Equal(1, Count("Ready"));

		Run("load 1", "backMainMenu", "wait 0.6");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ReadyScreenShowsOneShipAtATime()
	{
		Run("load 5", "wait 0.1", "LeftButton");
		Assert.Equal(1, GameState.PlayerId);
		Run("RightButton", "RightButton", "RightButton");
		Assert.Equal(3, GameState.PlayerId);
		// Prefab takes the blank ships out of the scene, so only clones can match; one clone left
		// means the earlier ones were removed.
		Assert.Equal(new[] { "Player3(Clone)" }, Engine.scene.Select(obj => obj.name).Where(name => name.StartsWith("Player")));
	}

	[Fact]
	public void UpgradeSpendsCrystalsForHealthUpToFlag11()
	{
		GameState.PlayerHealth = new[] { 10, 10, 10 };
		GameState.FirstPlayerFlag = 0;
		GameState.shuijingNumber = 1500;
		Run("load 5", "wait 0.1", "qianghuaButton", "qianghuaButton");
		// From 1500 crystals, 1000 are spent once; the second press, with 500 left, changes
		// nothing.
		Assert.Equal(new[] { 500, 20, 1 }, new[] { GameState.shuijingNumber, GameState.PlayerHealth[0], GameState.FirstPlayerFlag });
		Assert.Equal("500", Label("shujiNumber"));
		Assert.Equal("3000", Label("NeedshuijingNumber"));

		GameState.FirstPlayerFlag = 10;
		Run("qianghuaButton", "qianghuaButton");
		// From flag 10 the asserts expect one step to flag 11 with crystals still 500, and no step
		// past 11.
		Assert.Equal(new[] { 500, 30, 11 }, new[] { GameState.shuijingNumber, GameState.PlayerHealth[0], GameState.FirstPlayerFlag });
	}

	[Fact]
	public void ReadyScreenSavesWhenItIsLeft()
	{
		Run("load 5", "backButton", "wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(ES2.Exists("Mission12Score"));
		GameState.ReadyBackScene = false;
		Run("load 5", "backButton", "wait 0.6");
		Assert.Equal(2, Application.loadedLevel);

		// With the file gone, Exists below is true only if leaving through RealStartButton saved
		// again.
		File.Delete(ES2.path);
		Run("load 5", "RealStartButton", "wait 0.6");
		Assert.Equal(6, Application.loadedLevel);
		Assert.True(ES2.Exists("Mission12Score"));
	}

	[Fact]
	public void LoadingShowsATipThenOpensTheBattle()
	{
		// 3.9 s is 117 frames, all short of the change that the next 6 frames bring.
		Run("load 6", "wait 3.9");
		Assert.StartsWith("Tips:", Label("TipsLable"));
		Assert.True(Label("TipsLable").Length > 5);
		Assert.Equal(6, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void AchievementsShowTheScoresOnce()
	{
		GameState.MissionScore = Enumerable.Range(1, 12).ToArray();
		Run("load 4", "wait 0.1", "load 4", "wait 0.1");
		// 78 is 1 + 2 + ... + 12; loading the scene twice must not add the scores twice.
		Assert.Equal("78", Label("totalScore"));
		Assert.Equal(Enumerable.Range(1, 12).Select(i => i.ToString()), Enumerable.Range(1, 12).Select(i => Label("Level" + i + "Score")));
		Run("backMainMenu", "wait 0.6");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void FailPanelShowsTheCrystalsAndAsksForTheInterstitial()
	{
		GameState.shuijingNumber = 345;
		// FailPanel is built switched off, so its components wake only when "show FailPanel" sets
		// it active.
		Run("load 0", "load 7");
		Assert.Contains("showInterstitial", Run("show FailPanel"));
		Assert.Equal("345", Label("ShuiJingLable"));
		Run("BackButton", "wait 0.6");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BackMainMenuWaitsHalfASecond()
	{
		Run("load 2", "backMainMenu", "wait 0.4");
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BackgroundsWrapAround()
	{
		Run("load 0", "wait 0.1");
		Named("Background").transform.position = new Vector3(1f, 8.69f, 0);
		Run("wait 0.03");
		// One frame replaces the whole position, y and the moved x alike; Vector3 has no Equals of
		// its own, so the floats are compared field by field with no tolerance.
		Assert.Equal(new Vector3(0, -17.06f, 0), Named("Background").transform.position);

		Run("load 3", "wait 0.1");
		Named("HelpBackground").transform.position = new Vector3(-5.59f, 1f, 0);
		Run("wait 0.03");
		Assert.Equal(new Vector3(5.2f, 0, 0), Named("HelpBackground").transform.position);
	}

	[Fact]
	public void BossFliesInWithHalfHealthAndTakesPlayerHitsOnly()
	{
		GameState.ReadyBackScene = false;
		GameState.IsPause = true;
		Run("load 7", "wait 1");
		Boss10Contr boss = Program.Find<Boss10Contr>();
		Assert.Equal(5f, boss.transform.position.y);
		GameState.IsPause = false;
		Run("wait 0.5");
		Assert.True(boss.transform.position.y > 2.25f);
		Run("wait 1");
		Assert.InRange(boss.transform.position.y, 2.1f, 2.25f);
		Assert.True(boss.mTime > 0);
		Assert.Equal(400, boss.BossHealth);
		// Five of ten hits lower the health: each PlayerBullet and LiaoJiBullet hit costs 1,
		// EnemyBullet hits none.
		Run("hit 5 EnemyBullet", "hit 2", "hit 3 LiaoJiBullet");
		Assert.Equal(395, boss.BossHealth);
	}

	[Fact]
	public void BossExplodesOnceAtZeroHealth()
	{
		GameState.CurrentScore = 0;
		GameState.KillEnemyNumber = 0;
		GameState.BossLive = true;
		Run("load 7", "wait 0.1", "hit 799");
		Assert.Equal(0, GameState.CurrentScore);
		Run("hit 5");
		// Command's hit loop stops once the boss collider is off, so extra hits after the fatal
		// one cannot score twice.
		Assert.Equal(new[] { 10000, 1, 36 }, new[] { GameState.CurrentScore, GameState.KillEnemyNumber, Count("ShuiJing(Clone)") });
		Assert.False(Named("Boss10").collider.enabled || GameState.BossLive);
		Run("wait 0.6");
		Assert.Equal(new[] { 1, 0 }, new[] { Count("Boss10"), Count("BossExplode(Clone)") });
		Run("wait 0.3");
		Assert.Equal(0, Count("Boss10"));
	}

	[Fact]
	public void BossFiresEachPhaseInTurn()
	{
		Run("load 7", "wait 1.5");
		Boss10Contr boss = Program.Find<Boss10Contr>();
		boss.mTime = 0;
		boss.transform.position = new Vector3(0, 2f, 0);
		Named("Player").transform.position = new Vector3(2f, 0, 0);
		// Instantiate appends "(Clone)" only to the copied root; its copied children keep the
		// prefab child names.
		int aimed = Count("AimedBullet");
		int side = Count("SideBullet");
		Run("wait 0.4");
		Assert.True(Count("AimedBullet") > aimed);
		Assert.Equal(2 * (Count("AimedBullet") - aimed), Count("SideBullet") - side);
		// From the boss at (0, 2) to the player at (2, 0) the offset is (2, -2); Atan of 1 is 45
		// degrees.
		Assert.Equal(45.0, Engine.scene.Last(obj => obj.name == "AimedBullet").transform.rotation.eulerAngles.z, 3);
		GameState.IsLive = false;
		aimed = Count("AimedBullet");
		Run("wait 1");
		Assert.Equal(aimed, Count("AimedBullet"));

		boss.mTime = 6;
		boss.transform.position = new Vector3(0, 2f, 0);
		float least = 2f, most = -2f;
		// 90 frames of 1/30 s are 2.7 s of the sweep.
		for (int i = 0; i < 90; i++)
		{
			Run("wait 0.03");
			least = Math.Min(least, boss.transform.position.x);
			most = Math.Max(most, boss.transform.position.x);
		}
		Assert.InRange(least, -1.53f, -1.46f);
		Assert.InRange(most, 1.46f, 1.53f);
		Assert.True(Count("BigBullet") > 0);
		// Engine.Remove takes a destroyed object's children with it, so loose BigBullets with no
		// container means they were detached first.
		Assert.Equal(0, Count("BigBullets(Clone)"));

		boss.mTime = 12;
		Run("wait 0.1");
		Assert.Equal(new[] { 1, 2, 0 }, new[] { Count("Warning(Clone)"), Count("SideWarning(Clone)"), Count("Burst(Clone)") });
		Run("wait 2");
		Assert.Equal(new[] { 0, 0, 1, 2 }, new[] { Count("Warning(Clone)"), Count("SideWarning(Clone)"), Count("Burst(Clone)"), Count("SideBurst(Clone)") });
		Run("wait 3.6");
		Assert.Equal(1, Count("Burst(Clone)"));
		Run("wait 0.2");
		Assert.Equal(new[] { 0, 0 }, new[] { Count("Burst(Clone)"), Count("SideBurst(Clone)") });
	}

	[Fact]
	public void MusicSwitchIsKeptAndReadBack()
	{
		// PlayerPrefs lives in a static dictionary, so this value would otherwise carry over from
		// earlier tests.
		PlayerPrefs.SetInt("music", 0);
		Run("load 0", "MusicSwitch");
		Assert.Equal(1, PlayerPrefs.GetInt("music", 0));
		Run("load 0");
		Assert.True(CmBillingManager.Instance.BMusicEnabled);
	}
}

/*
 * Tests the menu scene through the scene the example builds. Each test starts from empty
 * PlayerPrefs, calls Build to make the scene and run one frame, then clicks objects by name and
 * checks their texts, active or enabled state and the saved prefs. Click and Fight run a frame
 * after each action so the scene's reaction is in place before the asserts. Dispose tears down the
 * scene, ends the game and makes Billing answer "not paid" again. Test parallelization is off
 * because PlayerPrefs, Billing and the reset static fields are shared by every test.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the menu scene does, through the scene as the example builds it.</summary>
public class MenuSceneTests : IDisposable
{
	/// <summary>
	/// Root of the scene that Build made last; Build and Dispose destroy it before a new one is
	/// made or the test ends.
	/// </summary>
	GameObject root;

	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts with no saved progress, money
	/// or bonus state.
	/// </summary>
	public MenuSceneTests()
	{
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		UnityEngine.Object.Destroy(root);
		UFE.EndGame();
		Billing.AnswerPaid(false);
	}

	/// <summary>
	/// Statics set by an earlier scene are nulled before the new scene is built, and one frame is
	/// run so the scene's start-up work has happened before any assert.
	/// </summary>
	void Build(string server = "http://127.0.0.1:9/")
	{
		UnityEngine.Object.Destroy(root);
		BattleGUI.isGameFinished = null;
		DefaultPauseScreen.isMenuClick = null;
		root = Scene.Build(server);
		Engine.RunFrame();
	}

	GameObject Get(string name) { return Scene.Find(root, name); }
	string TextOf(string name) { return Get(name).GetComponent<Text>().text; }
	bool Enabled(string name) { return Get(name).GetComponent<Button>().enabled; }
	T OnCamera<T>() where T : Component { return Get("Main Camera").GetComponent<T>(); }

	/// <summary>
	/// The name doubles as the assert message, so a click on a missing object fails the test with
	/// that name.
	/// </summary>
	void Click(string name)
	{
		Assert.True(Scene.Click(root, name), name);
		Engine.RunFrame();
	}

	/// <summary>
	/// Plays a whole fight on the first stage button and runs one more frame so the win or lose
	/// result is shown.
	/// </summary>
	void Fight(bool win)
	{
		Click("PlayButton");
		Click("Stage1");
		Assert.True(UFE.FinishFight(win));
		Engine.RunFrame();
	}

	/// <summary>
	/// Saves the date of the last claimed bonus and the streak day. The year is kept as its last
	/// two digits.
	/// </summary>
	static void LastBonus(DateTime day, int bonus)
	{
		PlayerPrefs.SetInt("day", day.Day);
		PlayerPrefs.SetInt("month", day.Month);
		PlayerPrefs.SetInt("year", day.Year % 100);
		PlayerPrefs.SetInt("bonus", bonus);
	}

	/// <summary>
	/// With nothing saved, the streak starts at day 1, which pays 100 and checks only the first
	/// day. The button stays disabled after a rebuild on the same day.
	/// </summary>
	[Fact]
	public void DailyStreakBonusPaysOncePerDay()
	{
		Build();
		Assert.Equal(1, PlayerPrefs.GetInt("bonus"));
		Click("DailyBonusButton");
		Assert.Equal("100", TextOf("Money"));
		Assert.Equal(Color.white, Get("BonusDay1Check").GetComponent<Image>().color);
		Assert.Equal(new Color(0, 0, 0, 0), Get("BonusDay2Check").GetComponent<Image>().color);
		Assert.False(Enabled("DailyBonusButton"));
		Build();
		Assert.False(Enabled("DailyBonusButton"));
	}

	/// <summary>
	/// A gap of three days resets the streak to 1. A gap of one day moves it on, so 5 becomes 6.
	/// Day 6 gives exactly one of the five weapons and no money, and day 7 pays 500 and checks all
	/// seven days.
	/// </summary>
	[Fact]
	public void DailyStreakGrowsResetsAndGivesWeaponAndFullWeek()
	{
		LastBonus(DateTime.Now.AddDays(-3), 4);
		Build();
		Assert.Equal(1, PlayerPrefs.GetInt("bonus"));

		LastBonus(DateTime.Now.AddDays(-1), 5);
		Build();
		Assert.Equal(6, PlayerPrefs.GetInt("bonus"));
		Assert.True(Enabled("DailyBonusButton"));
		Click("DailyBonusButton");
		int saved = 0;
		for (int i = 0; i < 5; i++) saved += PlayerPrefs.GetInt("weapon" + i);
		Assert.Equal(1, saved);
		Assert.Equal("0", TextOf("Money"));

		LastBonus(DateTime.Now.AddDays(-1), 6);
		Build();
		Click("DailyBonusButton");
		Assert.Equal("500", TextOf("Money"));
		for (int i = 1; i <= 7; i++) Assert.Equal(Color.white, Get("BonusDay" + i + "Check").GetComponent<Image>().color);
	}

	/// <summary>
	/// The first claim pays the first entry of the bonus table and moves passDay to 1.
	/// </summary>
	[Fact]
	public void DailyWindowPaysTheDayAndHidesTheButton()
	{
		Build();
		Assert.True(Get("DailyGet").activeSelf);
		Click("DailyButton");
		Assert.True(Get("NoAds").activeSelf);
		Click("DailyGet");
		Assert.Equal(GameVariable.daylyBonuces[0].ToString(), TextOf("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("passDay"));
		Assert.False(Get("DailyGet").activeSelf);
	}

	[Fact]
	public void DailyWindowComesBackAfterADayAndWrapsAfterDaySix()
	{
		PlayerPrefs.SetInt("firstDaily", 1);
		PlayerPrefs.SetInt("passDay", 6);
		// Saved 25 hours ago, in the current culture's format, so at least a day has passed.
		PlayerPrefs.SetString("lastDay", DateTime.Now.AddHours(-25).ToString());
		Build();
		Assert.True(Get("DailyGet").activeSelf);
		Click("DailyButton");
		Click("DailyGet");
		// Claiming on passDay 6 pays the last table entry and wraps passDay back to 0.
		Assert.Equal(GameVariable.daylyBonuces[6].ToString(), TextOf("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("passDay"));
	}

	[Fact]
	public void WeaponShopSellsWhatMoneyAllows()
	{
		// Yesterday's day 2 makes today day 3, whose bonus is the 200 that the purchase below
		// spends down to 0.
		LastBonus(DateTime.Now.AddDays(-1), 2);
		Build();
		// With no money the click opens the shop instead of asking.
		Click("Weapon0");
		Assert.True(Get("Shop").activeSelf);
		Click("DailyBonusButton");
		Click("Weapon0");
		Assert.Equal("Buy for 200?", TextOf("AskQuestion"));
		Click("AskNo");
		Assert.False(Get("AskPanel").activeSelf);
		Click("Weapon0");
		Click("AskYes");
		Assert.Equal("0", TextOf("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("weapon0"));
	}

	[Fact]
	public void BoughtWeaponArmsEveryFighterUntilClickedAgain()
	{
		PlayerPrefs.SetInt("weapon0", 1);
		Build();
		CharacterControl fighters = OnCamera<CharacterControl>();
		Click("Weapon0");
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(fighters.allCharacters[i].strength + 10, UFE.config.characters[i].moves[0].attackMoves[0].hits[0].damageOnHit);
			Assert.Equal(1, fighters.allCharacters[i].prefab.GetComponent<Personage>().m_WeaponRoot.transform.childCount);
		}
		Assert.False(Get("PigBody").activeSelf);
		Click("Weapon0");
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(fighters.allCharacters[i].strength, UFE.config.characters[i].moves[0].attackMoves[0].hits[0].damageOnHit);
			Assert.Equal(0, fighters.allCharacters[i].prefab.GetComponent<Personage>().m_WeaponRoot.transform.childCount);
		}
		Assert.True(Get("PigBody").activeSelf);
	}

	[Fact]
	public void WonFightPaysAndCountsProgress()
	{
		Build();
		// Stage 1 is locked while progress_level0 is 0.
		OnCamera<LevelControl>().StartFight(1);
		Assert.True(Get("AlertLevel").activeSelf);
		Assert.Equal("This stage is locked", TextOf("AlertLevelText"));
		Click("PlayButton");
		Click("Stage1");
		// Stage buttons count from 1 and stage prefabs from 0, so Stage1 picks Stage0Prefab.
		Assert.Same(Get("Stage0Prefab"), UFE.config.selectedStage.prefab);
		Assert.False(Get("Menu").activeSelf);
		Assert.True(UFE.FinishFight(true));
		// InRange is inclusive, so the win pays 50 to 249.
		Assert.InRange(int.Parse(TextOf("Money")), 50, 249);
		Assert.Equal(1, PlayerPrefs.GetInt("progress_level0"));
		Assert.True(Get("Win").activeSelf);
		Assert.True(Get("Menu").activeSelf);
	}

	[Fact]
	public void FightsUnlockStageTwoForGoodAndPauseMenuReturns()
	{
		Build();
		// A loss pays nothing and adds no progress.
		Fight(false);
		Assert.True(Get("Lose").activeSelf);
		Assert.Equal("0", TextOf("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("progress_level0"));

		// With progress 2, one more win unlocks fighter 1 and Stage2. The rebuild below shows that
		// the unlock is saved.
		PlayerPrefs.SetInt("progress_level0", 2);
		Build();
		Fight(true);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockPers1"));
		Assert.True(Enabled("Stage2"));
		Assert.False(Get("Stage2Lock").activeSelf);
		Assert.Equal("A new fighter is unlocked", TextOf("AlertPersonageText"));
		Click("AlertPersonageOk");
		// After the alert is dismissed, a further win does not show it again.
		Fight(true);
		Assert.False(Get("AlertPersonage").activeSelf);

		Build();
		Assert.True(Enabled("Stage2"));
		Click("PlayButton");
		Click("Stage2");
		Assert.Same(Get("Stage1Prefab"), UFE.config.selectedStage.prefab);
		Click("PauseMenuButton");
		Assert.True(Get("Menu").activeSelf);
	}

	[Fact]
	public void LockedFighterIsRefusedAndUnlockedOneChoosesAStage()
	{
		Build();
		// Fighter 1 is still locked, so Play shows the alert and the stage panel stays closed.
		Click("FighterButton1");
		Click("PlayButton");
		Assert.Equal("This fighter is locked", TextOf("AlertPersonageText"));
		Assert.False(Get("LevelPanel").activeSelf);
		Click("FighterButton0");
		Click("PlayButton");
		Assert.True(Get("LevelPanel").activeSelf);
	}

	[Fact]
	public void PauseButtonPausesAndResumes()
	{
		Build();
		Click("PauseButton");
		Assert.True(UFE.isPaused());
		Click("PauseButton");
		Assert.False(UFE.isPaused());
	}

	[Fact]
	public void ControlEventsShowAndHideTheControls()
	{
		Build();
		MyEventManager.SendHideControlsEvent();
		Assert.False(Get("Controls").activeSelf);
		MyEventManager.SendShowControlsEvent();
		Assert.True(Get("Controls").activeSelf);
	}

	[Fact]
	public void WordsComeFromTheTables()
	{
		Build();
		Assert.Equal("Play", TextOf("PlayLabel"));
		Assert.Equal("SHOP", TextOf("ShopLabel"));
		Assert.Equal("This stage is locked", TextReplace.FirstUpper("lockLevel"));
		// Unknown keys come back as "ERROR!".
		Assert.Equal("ERROR!", Words.GetWords("noSuchKey"));
		Assert.Contains("don't", Words.GetWords("comeBack"));
		string changedTo = null;
		// The handler runs inside SetLocalization and is removed straight after, so later tests do
		// not call it.
		Words.VoidDelegate changed = () => changedTo = Words.GetWords("play");
		Words.onLanguageChanged += changed;
		Words.SetLocalization("RU");
		Words.onLanguageChanged -= changed;
		Assert.Equal("играть", changedTo);
	}

	[Fact]
	public void DeviceLanguageFallsBackToEnglishUnlessOneIsSelected()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German has no table here, so the device language falls back to English.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Build();
			Assert.Equal("EN", Words.GetLocalization());
			GameObject chooser = new GameObject("Chooser");
			// The chooser is inactive while its language is set, so the value is in place when it
			// is enabled.
			chooser.SetActive(false);
			chooser.AddComponent<WordsSelectLanguage>().SelectLanguage = WordsSelectLanguage.Language.Russian;
			chooser.SetActive(true);
			WordsSelectLanguage.SetWords(new[] { "EN", "RU" });
			UnityEngine.Object.Destroy(chooser);
			Assert.Equal("RU", Words.GetLocalization());
		}
		finally
		{
			// The culture is put back even if an assert fails, since it is shared by all tests.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void InternetCheckReportsWhetherTheServerAnswers()
	{
		// Binding port 0 lets the system pick a free port, and stopping the probe frees it for the
		// HTTP server.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// Answers a single request with a short body. After Close the same address refuses, and
		// the second check must report false, not nothing.
		server.BeginGetContext(result =>
		{
			HttpListenerResponse response = server.EndGetContext(result).Response;
			response.OutputStream.Write(new byte[] { 111, 107 });
			response.Close();
		}, null);
		try
		{
			Assert.True(Reached("http://127.0.0.1:" + port + "/"));
		}
		finally
		{
			server.Close();
		}
		Assert.False(Reached("http://127.0.0.1:" + port + "/"));
	}

	/// <summary>
	/// Builds the scene against the given server and waits up to 500 rounds of 10 ms, running a
	/// frame each time, for the checker's report. It returns null if no report came.
	/// </summary>
	bool? Reached(string server)
	{
		bool? reached = null;
		InternetChecker.InternetReachability report = state => reached = state;
		InternetChecker.intReach += report;
		Build(server);
		for (int i = 0; i < 500 && reached == null; i++)
		{
			Thread.Sleep(10);
			Engine.RunFrame();
		}
		InternetChecker.intReach -= report;
		return reached;
	}

	[Fact]
	public void AdFreePackageShowsTheLogoOnlyWhenPaid()
	{
		Build();
		Click("Weapon0");
		// Billing answers "not paid" at first, so the package is not saved and the logo stays
		// transparent. Once it answers paid, the same click saves the package and shows the logo.
		Click("Package4");
		Assert.Equal(0, PlayerPrefs.GetInt("BuyPackage_4"));
		Assert.Equal(0, Get("Logo").GetComponent<Image>().color.a);
		Billing.AnswerPaid(true);
		Click("Package4");
		Assert.Equal(1, PlayerPrefs.GetInt("BuyPackage_4"));
		Assert.Equal(1, Get("Logo").GetComponent<Image>().color.a);
	}

	[Fact]
	public void AIEventCloneIsDeep()
	{
		AIEvent original = new AIEvent { conditions = new[] { new AICondition() } };
		AIEvent copy = (AIEvent)original.Clone();
		// Replacing an entry in the copy's array must leave the original's array as it was.
		copy.conditions[0] = null;
		Assert.NotNull(original.conditions[0]);
	}
}

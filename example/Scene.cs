// The engine's part: lays out the menu scene as the game's scripts expect it, with blank placeholder
// art, and gives the buttons the handlers that the scene's OnClick lists would give them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// This array and strengths are parallel: fighter i has strength i, so Pig is 25 and Owl is 35.
	/// </summary>
	static readonly string[] fighters = { "Cat", "Pig", "Dog", "Owl" };
	static readonly float[] strengths = { 20, 25, 30, 35 };

	/// <summary>Builds the scene while its root is inactive, then wakes it as the engine does when a scene loads.</summary>
	public static GameObject Build(string server)
	{
		// The root starts inactive, so every behaviour added below stays asleep. Their Awake calls
		// wait until all of their fields have been set.
		GameObject root = new GameObject("Scene");
		root.SetActive(false);
		Make("Words", root).AddComponent<WordsSelectLanguage>();
		// The server is set while the object is still asleep, so it is already set when
		// InternetChecker wakes.
		Make("InternetChecker", root).AddComponent<InternetChecker>().Server = server;
		PlayerManager players = Make("PlayerManager", root).AddComponent<PlayerManager>();
		players.fighterImages = new List<Sprite>();
		foreach (string fighter in fighters) players.fighterImages.Add(new Sprite { name = fighter });
		GameObject icon = Make("IconChanger", root);
		icon.AddComponent<IconChanger>().currentImage = icon.AddComponent<Image>();
		GameObject prefabs = Make("Prefabs", root);
		// Objects under the inactive Prefabs never wake. They serve only as templates for copies.
		prefabs.SetActive(false);

		GameObject cam = Make("Main Camera", root);
		WeaponControl weapons = cam.AddComponent<WeaponControl>();
		StatsControl stats = cam.AddComponent<StatsControl>();
		CharacterControl characters = cam.AddComponent<CharacterControl>();
		DailyBonus bonus = cam.AddComponent<DailyBonus>();
		LevelControl levels = cam.AddComponent<LevelControl>();
		AdmobControl admob = cam.AddComponent<AdmobControl>();
		ShopInapp inapp = cam.AddComponent<ShopInapp>();
		UFE ufe = cam.AddComponent<UFE>();
		cam.AddComponent<AudioSource>();
		levels.main = cam.AddComponent<Camera>();
		// The main camera starts off, so the scene opens with MenuCamera.
		levels.main.enabled = false;
		levels.dop = Make("MenuCamera", root).AddComponent<Camera>();
		levels.menuAudio = new AudioClip { name = "menu" };

		// Fighters 0..3 stand in the menu; UFE's characters 0..3 are the same models, 4..6 the enemies.
		levels.models = Make("Models", root);
		characters.allCharacters = new List<Character>();
		// Cloning means that a change to the default stats does not change this class's strengths
		// array.
		characters.defaultStrenghStats = (float[])strengths.Clone();
		// Seven entries are made. Indexes 0 to 3 are the menu fighters under Models, and 4 to 6
		// are enemies under Prefabs. Each entry gets one move set with two attack moves. The first
		// move has two hits: the fighter's strength, or 20 for an enemy, then 5. The second move
		// has no hits. For example, Dog (i = 2) hits 30 then 5, and Enemy5 hits 20 then 5.
		CharacterInfo[] infos = new CharacterInfo[7];
		for (int i = 0; i < infos.Length; i++)
		{
			GameObject model = Make(i < 4 ? fighters[i] : "Enemy" + i, i < 4 ? levels.models : prefabs);
			if (i < 4)
			{
				model.AddComponent<Animator>();
				Make(fighters[i] + "Body", model);
				model.AddComponent<Personage>().m_WeaponRoot = Make(fighters[i] + "Hand", model);
				// Character names are lower case, so "Cat" becomes "cat".
				characters.allCharacters.Add(new Character { name = fighters[i].ToLower(), prefab = model, strength = strengths[i], defStrength = strengths[i] });
			}
			infos[i] = new CharacterInfo { characterPrefab = model, moves = new[] { new MoveSetData { attackMoves = new[] {
				new MoveInfo { hits = new[] { new Hit { damageOnHit = i < 4 ? strengths[i] : 20 }, new Hit { damageOnHit = 5 } } },
				new MoveInfo { hits = new Hit[0] } } } } };
		}
		ufe.UFE_Config = new GlobalInfo { characters = infos, stages = new StageOptions[3] };
		for (int i = 0; i < 3; i++) ufe.UFE_Config.stages[i] = new StageOptions { prefab = Make("Stage" + i + "Prefab", prefabs) };

		GameObject menu = Make("Menu", root);
		levels.gui = menu;
		// The Image is added before LogoScript on the same object.
		Make("Logo", menu).AddComponent<Image>().gameObject.AddComponent<LogoScript>();
		stats.money = Label("Money", menu);
		TextReplace playLabel = Label("PlayLabel", menu).gameObject.AddComponent<TextReplace>();
		playLabel.currentType = typeString.FirstUpper;
		// The private field is set by reflection, before TextReplace wakes. If the class has no
		// non-public instance field named key, GetField returns null and this line throws.
		typeof(TextReplace).GetField("key", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(playLabel, "play");
		TextTranslator shopLabel = Label("ShopLabel", menu).gameObject.AddComponent<TextTranslator>();
		shopLabel.currentKey = "shop";
		shopLabel.isUpperCase = true;
		levels.m_PlayButton = Button("PlayButton", menu, levels.SwitchChoose);
		// Button adds its Image first, so this lookup finds it.
		levels.m_PlayButtonImageAnim = levels.m_PlayButton.GetComponent<Image>();
		for (int i = 0; i < fighters.Length; i++)
		{
			// The for loop has one variable shared by every pass. Copying it gives each lambda its
			// own value. Without the copy, every fighter button would select index 4.
			int index = i;
			Button("FighterButton" + i, menu, () => characters.SelectCharacter(index));
		}

		weapons.grid = Make("WeaponGrid", menu);
		weapons.checkOn = new Sprite { name = "check" };
		for (int i = 0; i < 5; i++)
		{
			// The variable is declared before the button so the lambda can capture it, and it is
			// assigned just after. A click reads it at that time. A new variable is made in each
			// pass, so each tile calls its own Weapon.
			Weapon weapon = null;
			GameObject tile = Button("Weapon" + i, weapons.grid, () => weapon.WeaponClick());
			weapon = tile.AddComponent<Weapon>();
			tile.AddComponent<LayoutElement>();
			Make("Weapon" + i + "Icon", tile).AddComponent<Image>();
			Make("Weapon" + i + "Mark", tile).AddComponent<Image>().sprite = new Sprite { name = "lock" };
			weapon.priceBack = Make("Weapon" + i + "Price", tile);
			weapon.priceText = Label("Weapon" + i + "PriceText", weapon.priceBack);
			weapon.pref = Make("WeaponModel" + i, prefabs);
		}
		// The panel's three labels sit in its box, child 0. AskYes and AskNo are added to the
		// panel itself, as children 1 and 2, so the box stays first.
		weapons.askPanel = Window("AskPanel", menu, "AskTitle", "AskIcon", "AskQuestion");
		Button("AskYes", weapons.askPanel, weapons.BuySuccess);
		Button("AskNo", weapons.askPanel, weapons.BuyCansel);

		bonus.bDailyBonus = Button("DailyBonusButton", menu, bonus.ApplyBut);
		// The glow's Animator sits two levels down, under the icon inside the bonus button.
		Make("DailyBonusGlow", Make("DailyBonusIcon", bonus.bDailyBonus)).AddComponent<Animator>();
		bonus.pDailyBonus = Make("DailyBonusPanel", menu);
		bonus.pDailyBonus.SetActive(false);
		bonus.daysGrid = Make("DailyBonusDays", bonus.pDailyBonus);
		bonus.active = new Sprite { name = "active" };
		bonus.inactive = new Sprite { name = "inactive" };
		// The days run from 1 to 7, and only day 6 is marked as a random weapon. The day's check
		// image starts fully transparent.
		for (int i = 1; i <= 7; i++)
		{
			GameObject cell = Make("BonusDay" + i, bonus.daysGrid);
			cell.AddComponent<Image>();
			cell.AddComponent<Animator>();
			TextDays days = cell.AddComponent<TextDays>();
			days.currentDay = i;
			days.isRandomWeapon = i == 6;
			days.dayTitleText = Label("BonusDay" + i + "Title", cell);
			days.dayDescriptionText = Label("BonusDay" + i + "Text", cell);
			Make("BonusDay" + i + "Icon", cell).AddComponent<Image>();
			Make("BonusDay" + i + "Check", cell).AddComponent<Image>().color = new Color(0, 0, 0, 0);
		}
		Button("DailyBonusClose", bonus.pDailyBonus, bonus.ShowPanel);

		DailyMain daily = Make("DailyMain", menu).AddComponent<DailyMain>();
		daily.statsControl = stats;
		daily.days = new List<GameObject>();
		// The indicator is made under the DailyButton that Button returns, so it hides whenever
		// that button does.
		daily.dailyIndicator = Make("DailyIndicator", Button("DailyButton", menu, daily.OpenDailyWindow));
		daily.dailyIndicator.AddComponent<Animator>();
		daily.root = Make("DailyWindow", menu);
		daily.root.SetActive(false);
		daily.dailyMainLabel = Label("DailyTitle", daily.root);
		daily.dailyDiscriptionLabel = Label("DailyText", daily.root);
		daily.dailyList = Make("DailyList", daily.root);
		// These daily items are numbered 0 to 6, while the bonus cells above run from 1 to 7.
		for (int i = 0; i < 7; i++)
		{
			dailyItem item = Make("DailyDay" + i, daily.dailyList).AddComponent<dailyItem>();
			item.id = i;
			item.dayLabel = Label("DailyDay" + i + "Label", item.gameObject);
			item.moneyLabel = Label("DailyDay" + i + "Money", item.gameObject);
			item.activeDailyYellowPanel = Make("DailyDay" + i + "Active", item.gameObject);
			item.done = Make("DailyDay" + i + "Done", item.gameObject);
		}
		daily.getBTN = Button("DailyGet", daily.root, daily.GetDaily);
		Label("DailyGetLabel", daily.getBTN);
		Button("DailyClose", daily.root, daily.CloseDailyWindow);

		levels.levelPanel = Make("LevelPanel", menu);
		levels.levelPanel.SetActive(false);
		levels.headOn = new Color(1, 0.8f, 0, 1);
		GameObject[] stages = new GameObject[3];
		GameObject[] heads = new GameObject[3];
		// Only Stage1's button starts enabled, and Stage2 and Stage3 show their locks. So
		// Scene.Click refuses Stage2 until a script enables its button. The level copy gives each
		// button StartFight(0), (1) or (2).
		for (int i = 0; i < 3; i++)
		{
			int level = i;
			stages[i] = Button("Stage" + (i + 1), levels.levelPanel, () => levels.StartFight(level));
			stages[i].GetComponent<Button>().enabled = i == 0;
			Label("Stage" + (i + 1) + "Label", stages[i]);
			Make("Stage" + (i + 1) + "Lock", stages[i]).SetActive(i > 0);
			heads[i] = Make("Stage" + (i + 1) + "Heads", levels.levelPanel);
			// Each stage gets ten grey head images.
			for (int h = 0; h < 10; h++) Make("Stage" + (i + 1) + "Head" + h, heads[i]).AddComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f, 1);
		}
		levels.level1 = stages[0];
		levels.level2 = stages[1];
		levels.level3 = stages[2];
		levels.level1head = heads[0];
		levels.level2head = heads[1];
		levels.level3head = heads[2];
		levels.alertPanel = Window("AlertLevel", menu, "AlertLevelTitle", "AlertLevelText");
		Close("AlertLevelOk", levels.alertPanel);
		levels.alertLockPersonage = Window("AlertPersonage", menu, "AlertPersonageTitle", "AlertPersonageText");
		Close("AlertPersonageOk", levels.alertLockPersonage);
		GameObject result = Make("Result", menu);
		result.SetActive(false);
		levels.win = Make("Win", result);
		levels.winingMoney = Label("WinMoney", levels.win).gameObject;
		levels.lose = Make("Lose", result);
		// Ok hides both outcomes as well as the result panel, so the next result shows only the
		// one that is set.
		Button("ResultOk", result, () => { levels.win.SetActive(false); levels.lose.SetActive(false); result.SetActive(false); });

		ShopWindow shop = Make("ShopWindow", menu).AddComponent<ShopWindow>();
		// This window has no labels, so its box child is empty.
		shop.root = Window("Shop", shop.gameObject);
		Button("Package2", shop.root, () => inapp.BuyPackage(2));
		Button("Package4", shop.root, () => inapp.BuyPackage(4));
		Close("ShopClose", shop.root);
		admob.noAdsWindow = Window("NoAds", menu);
		Close("NoAdsClose", admob.noAdsWindow);

		GameObject fight = Make("Fight", root);
		// With a null handler this builder adds no listener to the pause button.
		Button("PauseButton", fight, null).AddComponent<PauseButton>();
		Make("PauseManager", fight).AddComponent<PauseManager>();
		DefaultPauseScreen pauseScreen = Make("PauseScreen", fight).AddComponent<DefaultPauseScreen>();
		Button("PauseMenuButton", pauseScreen.gameObject, pauseScreen.GoToMainMenu);
		Make("GameManager", fight).AddComponent<MyGameManager>().control = Make("Controls", fight);

		// Waking goes through each object's components, then its children, in the order they were
		// made. So Words wakes first, and the camera's behaviours wake in the order added,
		// WeaponControl first. Subtrees left inactive, such as Prefabs and the closed windows,
		// stay asleep until shown.
		root.SetActive(true);
		// This runs after activation, so every active behaviour has already had Awake and
		// OnEnable.
		WordsSelectLanguage.SetWords(new[] { "EN", "RU" });
		return root;
	}

	/// <summary>The named object under root, active or not.</summary>
	public static GameObject Find(GameObject root, string name)
	{
		// The search goes depth-first, parent before children, and returns the first match. Unlike
		// GameObject.Find, it also reaches inactive objects.
		if (root.name == name) return root;
		for (int i = 0; i < root.transform.childCount; i++)
		{
			GameObject found = Find(root.transform.GetChild(i).gameObject, name);
			if (found != null) return found;
		}
		return null;
	}

	/// <summary>Presses the named Button as a tap would: only when it is enabled and active in the hierarchy.</summary>
	public static bool Click(GameObject root, string name)
	{
		GameObject target = Find(root, name);
		Button button = target == null ? null : target.GetComponent<Button>();
		// activeInHierarchy also fails for a destroyed object or one under an inactive parent. For
		// example, AskYes stays unclickable while AskPanel is closed.
		if (button == null || !button.enabled || !target.activeInHierarchy) return false;
		button.onClick.Invoke();
		return true;
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		// Setting the parent makes the child wake or sleep to match its new parent.
		made.transform.parent = parent.transform;
		return made;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static GameObject Button(string name, GameObject parent, Action onClick)
	{
		GameObject made = Make(name, parent);
		made.AddComponent<Image>();
		Button button = made.AddComponent<Button>();
		if (onClick != null) button.onClick.AddListener(onClick);
		return made;
	}

	static void Close(string name, GameObject window)
	{
		// The lambda captures window, so each close button hides only its own window.
		Button(name, window, () => window.SetActive(false));
	}

	/// <summary>A closed window whose child 0 holds the given labels (Text) in order.</summary>
	static GameObject Window(string name, GameObject parent, params string[] labels)
	{
		GameObject window = Make(name, parent);
		// The window starts closed, so its content sleeps until something shows it.
		window.SetActive(false);
		GameObject box = Make(name + "Box", window);
		foreach (string label in labels) Label(label, box);
		return window;
	}
}

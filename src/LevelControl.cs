/*
 * Drives the menu side of three fight stages. It lights one head icon per stored win on each
 * stage, unlocks stage buttons and fighters from those win counts, and starts or ends fights.
 * StartFight sets player and enemy indices and the stage prefab, then hides the menu and swaps
 * cameras. When a battle finishes, LoadMainMenu pays and records a win for the player's character,
 * and StopGame restores the menu, camera and music. Progress lives in PlayerPrefs as
 * progress_level0 to progress_level2.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelControl : MonoBehaviour {
	public GameObject levelPanel;
	public GameObject alertPanel;
	public GameObject alertLockPersonage;
	public GameObject gui;
	public GameObject models;
	public GameObject win;
	public GameObject lose;
	public GameObject winingMoney;
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level1head;
	public GameObject level2head;
	public GameObject level3head;
	[Header("play button")]
	public GameObject m_PlayButton;
	public Image       m_PlayButtonImageAnim;
	public Color headOn;
	public Camera main;
	public Camera dop;
	public AudioClip menuAudio;

	private int currentLvl;
	// Use this for initialization
	void Start () {
		// A finished battle goes to LoadMainMenu, and the pause screen's menu click ends the fight
		// through StopGame.
		BattleGUI.isGameFinished += LoadMainMenu;
		DefaultPauseScreen.isMenuClick += StopGame;
		CheckLvlForUnlock();
	}

	void CheckLvlForUnlock()
	{
        // One head icon is coloured per recorded win. Wins are clamped to 10 in LoadMainMenu, so
        // up to ten children of each head object are read.
        for (int i = 0; i < PlayerPrefs.GetInt("progress_level0"); i++)
        {
            level1head.transform.GetChild(i).GetComponent<Image>().color = headOn;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("progress_level1"); i++)
        {
            level2head.transform.GetChild(i).GetComponent<Image>().color = headOn;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("progress_level2"); i++)
        {
            level3head.transform.GetChild(i).GetComponent<Image>().color = headOn;
        }
		// Progress is tested with >=, so an unlock holds from that count on. Stage 2 opens at 3
		// wins on stage 1, and stage 3 at 5 wins on stage 2.
		if (PlayerPrefs.GetInt("progress_level0") >= 3)
		{
		PlayerPrefs.SetInt("unlockPers1", 1);
		ShowOpenNewPersonageAlert(1);
		level2.transform.GetChild(1).gameObject.SetActive(false);
		level2.GetComponent<Button>().enabled = true;
		}

		if (PlayerPrefs.GetInt("progress_level1") >= 5)
		{
		PlayerPrefs.SetInt("unlockPers2", 1);
			ShowOpenNewPersonageAlert(2);
		level3.transform.GetChild(1).gameObject.SetActive(false);
		level3.GetComponent<Button>().enabled = true;

		}

		// Ten wins on the third stage, the clamp maximum, unlock the third fighter; no further
		// stage button is opened.
		if (PlayerPrefs.GetInt("progress_level2") >= 10)
		{
		PlayerPrefs.SetInt("unlockPers3", 1);
			ShowOpenNewPersonageAlert(3);

		}
	}

    void ShowOpenNewPersonageAlert(int _pers)
    {
        // The alert shows once per fighter: showOpenPers<n> is set on first display, so the repeat
        // calls after each later win do nothing.
        if(PlayerPrefs.GetInt("showOpenPers" + _pers.ToString()) != 1)
        {
            GetComponent<AdmobControl>().ShowNoAdsWindow();
            PlayerPrefs.SetInt("showOpenPers" + _pers.ToString(), 1);
            alertLockPersonage.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = TextReplace.FirstUpper("newFighter");
            alertLockPersonage.SetActive(true);
        }
    }

	public void SwitchChoose()
	{
		// Opens the level panel only when CharacterControl.isUnlockPersonage is set; otherwise
		// shows the locked-fighter alert.
		if (CharacterControl.isUnlockPersonage)
		{
			levelPanel.SetActive(true);
		}else
		{
		alertLockPersonage.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = TextReplace.FirstUpper("lockedPers");
		alertLockPersonage.SetActive(true);

		}
	}

	public void StartFight(int level)
	{
		// Level 0 is always playable; a later level needs the wins that unlock its button in
		// CheckLvlForUnlock: 3 on level 0 for level 1, 5 on level 1 for level 2.
		if ((PlayerPrefs.GetInt("progress_level" + (level-1).ToString()) >= (level == 1 ? 3 : 5))|| level == 0)
		{

	currentLvl = level;

	// The player's choice is saved as the current character's index in allCharacters, and the
	// enemy index as the level plus 4.
	int indexForStart = GetComponent<CharacterControl>().allCharacters.IndexOf(GetComponent<CharacterControl>().current);
    PlayerPrefs.SetInt("user", indexForStart);
    PlayerPrefs.SetInt("enemie", level + 4);
	// The stage prefab is copied into the global config's selected stage before the fight starts.
	UFE.config.selectedStage.prefab = GetComponent<UFE>().UFE_Config.stages[level].prefab;

	GetComponent<AudioSource>().Stop();
	
	GetComponent<UFE>().StartFight();
	
	levelPanel.SetActive(false);
	gui.SetActive(false);
	models.SetActive(false);
	// main is enabled for the fight and dop for the menu; StopGame swaps them back.
	main.enabled = true;
	dop.enabled = false;

		}else
		{
		alertPanel.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = TextReplace.FirstUpper("lockLevel");
		alertPanel.SetActive(true);
		}
	// This prints whether or not the level was locked.
	print("startgame");
 	}

	public void LoadMainMenu(CharacterInfo winer, CharacterInfo loser)
	{
		Debug.Log("endOfRaund! winner - " + winer.characterPrefab.name);
		// The winner is matched by prefab name against the current character, so any other winner
		// counts as a loss.
		if (winer.characterPrefab.name == GetComponent<CharacterControl>().current.prefab.name)
		{
				win.transform.parent.gameObject.SetActive(true);
				win.SetActive(true);
				// Range with ints excludes the maximum, so the payout is 50 to 249 credits.
				int currency = Random.Range(50, 250);
				winingMoney.GetComponent<Text>().text = currency.ToString();
				PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + currency);
				GetComponent<StatsControl>().GetMoney();
				// Wins on the stage chosen in StartFight rise by one up to 10. CheckLvlForUnlock
				// then repaints the heads and may open the next stage.
				PlayerPrefs.SetInt("progress_level" + currentLvl, Mathf.Clamp(PlayerPrefs.GetInt("progress_level" + currentLvl) + 1, 0, 10));
				CheckLvlForUnlock();
		}
        else
        {
				lose.transform.parent.gameObject.SetActive(true);
				lose.SetActive(true);
        }
        // StopGame runs after either outcome.
        StopGame();
	}

	public void StopGame()
	{
		UFE.EndGame();
		gui.SetActive(true);
		models.SetActive(true);
		main.enabled = false;
		dop.enabled = true;
		transform.localPosition = new Vector3(0, 0 , -10);
		UFE.StopMusic();
		GetComponent<AudioSource>().clip = menuAudio;
		GetComponent<AudioSource>().Play();
	}
	void PauseGame(bool isPaused)
	{
		
	}
}

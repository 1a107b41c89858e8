// Stand-in for the UFE fighting-engine asset: its config types, the fight's start and end, pause state,
// the battle and pause screen events, the AI types and CloneObject. No fight is simulated: StartFight
// takes the fighters from PlayerPrefs "user" and "enemie", and the host ends the fight with FinishFight.
using System;
using System.Reflection;
using UnityEngine;

public class UFE : MonoBehaviour
{
	public GlobalInfo UFE_Config;
	public static GlobalInfo config;
	static CharacterInfo player, enemy;
	static bool paused;

	void Awake()
	{
		config = UFE_Config;
	}

	public void StartFight()
	{
		player = config.characters[PlayerPrefs.GetInt("user")];
		enemy = config.characters[PlayerPrefs.GetInt("enemie")];
	}

	/// <summary>Ends the running fight with the player's or the enemy's fighter as the winner; false when none runs.</summary>
	public static bool FinishFight(bool playerWins)
	{
		if (player == null) return false;
		CharacterInfo winner = playerWins ? player : enemy;
		CharacterInfo loser = playerWins ? enemy : player;
		if (BattleGUI.isGameFinished != null) BattleGUI.isGameFinished(winner, loser);
		return true;
	}

	public static bool isPaused() { return paused; }
	public static void PauseGame(bool pause) { paused = pause; }

	public static void EndGame()
	{
		player = enemy = null;
		paused = false;
	}

	public static void StopMusic() { }
}

public class GlobalInfo
{
	public StageOptions selectedStage = new StageOptions();
	public StageOptions[] stages;
	public CharacterInfo[] characters;
}

public class StageOptions
{
	public GameObject prefab;
}

public class CharacterInfo
{
	public GameObject characterPrefab;
	public MoveSetData[] moves;
}

public class MoveSetData
{
	public MoveInfo[] attackMoves;
}

public class MoveInfo
{
	public Hit[] hits;
}

public class Hit
{
	public float damageOnHit;
}

public class BattleGUI : MonoBehaviour
{
	public delegate void GameEndsHandler(CharacterInfo winner, CharacterInfo loser);
	public static GameEndsHandler isGameFinished;
}

public class DefaultPauseScreen : MonoBehaviour
{
	public delegate void MenuClickHandler();
	public static MenuClickHandler isMenuClick;

	/// <summary>The pause screen's menu button.</summary>
	public void GoToMainMenu()
	{
		if (isMenuClick != null) isMenuClick();
	}
}

public enum AIBoolean { FALSE, TRUE }

public class AICondition { }

public enum AIDesirability { TheWorstOption, VeryUndesirable, Undesirable, NotBad, Desirable, VeryDesirable, TheBestOption }

public enum AIAttackDesirabilityCalculation { Max }

public static class CloneObject
{
	/// <summary>A copy of the object; deep copies its arrays and objects too, sharing only engine objects.</summary>
	public static object Clone(object source, bool deep)
	{
		if (source == null || source is string || source is UnityEngine.Object || source.GetType().IsPrimitive || source.GetType().IsEnum) return source;
		if (source is Array array)
		{
			Array copy = (Array)array.Clone();
			for (int i = 0; deep && i < copy.Length; i++) copy.SetValue(Clone(array.GetValue(i), true), i);
			return copy;
		}
		object result = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(source, null);
		for (Type type = source.GetType(); deep && type != null; type = type.BaseType)
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				field.SetValue(result, Clone(field.GetValue(source), true));
		return result;
	}
}

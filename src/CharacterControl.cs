using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The fighters of the menu and the chosen one. Fighter 0 is always unlocked, fighter N once
/// "unlockPersN" is 1.
/// </summary>
public class CharacterControl : MonoBehaviour {
	public List<Character> allCharacters;
	public Character current;
	public static bool isUnlockPersonage;
	public float[] defaultStrenghStats;

	void Awake()
	{
		SelectCharacter(PlayerPrefs.GetInt("user"));
	}

	public void SelectCharacter(int index)
	{
		current = allCharacters[index];
		isUnlockPersonage = index == 0 || PlayerPrefs.GetInt("unlockPers" + index.ToString()) == 1;
	}
}

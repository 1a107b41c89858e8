/*
 * Plain data record for a character that Unity can serialize. Each stat has a def-prefixed twin
 * field.
 */
using UnityEngine;

[System.Serializable]
public class Character {
	public string name;
	public GameObject prefab;
	
	public int activeWeapon = 0;

	public float defStrength;
	public float strength;

	public float defSpeed;
	public float speed;

	public int defHealth;
	public int health;

	public bool isAvailable = true;
}

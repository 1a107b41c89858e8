/*
 * Publishes the first instance in a static field for shared access to the fighter sprite list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour {
	
	public static PlayerManager Instance;
	public List<Sprite> fighterImages;


	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}
}

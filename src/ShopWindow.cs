using UnityEngine;

/// <summary>
/// A singleton for the shop window; the first instance wins.
/// </summary>
public class ShopWindow : MonoBehaviour {
	public static ShopWindow Instance;
	public GameObject root;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void ShowShop()
	{
		root.SetActive(true);
	}
}

using UnityEngine;

/// <summary>
/// Holds a control object; its lifecycle and show or hide methods are empty.
/// </summary>
public class MyGameManager : MonoBehaviour {
	
	public GameObject control;

	void OnEnable()
	{
	}
	void OnDisable()
	{
	}
	
	void ShowControls()
	{
	}

	void HideControls()
	{
	}
}

using UnityEngine;

/// <summary>
/// Shows and hides the control object on the show and hide controls events.
/// </summary>
public class MyGameManager : MonoBehaviour {
	
	public GameObject control;

	void OnEnable()
	{
		MyEventManager.showControlsEvent += ShowControls;
		MyEventManager.hideControlsEvent += HideControls;
	}
	void OnDisable()
	{
		MyEventManager.showControlsEvent -= ShowControls;
		MyEventManager.hideControlsEvent -= HideControls;
	}
	
	void ShowControls()
	{
		control.SetActive(true);
	}

	void HideControls()
	{
		control.SetActive(false);
	}
}

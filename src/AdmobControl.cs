using UnityEngine;

/// <summary>
/// Offers the ad-free purchase in its window. No ad network is called.
/// </summary>
public class AdmobControl : MonoBehaviour {
	public GameObject noAdsWindow;

	public void ShowNoAdsWindow()
	{
		noAdsWindow.SetActive(true);
	}
}

using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The shop's packages. A paid package is saved as "BuyPackage_N"; packages 2 and 4 turn the ads off.
/// </summary>
public class ShopInapp : MonoBehaviour {
	public delegate void DisableAds();
	public static event DisableAds succesDisableAds;

	public void BuyPackage(int package)
	{
		if (!Billing.Purchase("BuyPackage_" + package.ToString()))
		{
			return;
		}
		PlayerPrefs.SetInt("BuyPackage_" + package.ToString(), 1);
		if ((package == 2 || package == 4) && succesDisableAds != null)
		{
			succesDisableAds();
		}
	}
}

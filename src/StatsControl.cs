using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the "money" balance and refreshes the weapon tiles, whose affordability depends on it.
/// </summary>
public class StatsControl : MonoBehaviour {
	public Text money;

	public void GetMoney()
	{
		money.text = PlayerPrefs.GetInt("money").ToString();
		GetComponent<WeaponControl>().UpdateAllVisual();
	}
}

/*
 * One cell of the daily window. On each enable it labels itself as day id + 1 with the credit
 * amount for slot id, so id must be 0 to 6; DailyMain toggles its yellow panel and done objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class dailyItem : MonoBehaviour {


	public int id;
	public Text dayLabel;
	public Text moneyLabel;
	
	public bool passDaily;
	public bool activeDaily;
	public GameObject activeDailyYellowPanel;
	public GameObject done;

	public Sprite activeIndicatorSprite;
	public Sprite noActiveIndicatorSprite;
	void OnEnable () {

		dayLabel.text = TextReplace.FirstUpper("day") + " " + (id+1).ToString();
		moneyLabel.text = GameVariable.daylyBonuces[id].ToString();

	}

}

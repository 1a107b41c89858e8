/*
 * Runs a seven-day reward window whose position is stored as passDay and whose last claim time is
 * stored as lastDay text. CheckTime shows the get button and the indicator when no claim was ever
 * made (firstDaily is 0) or when more than 24 hours have passed since lastDay. GetDaily pays
 * daylyBonuces for the current slot, advances the slot from 6 back to 0, and saves the claim time.
 * ShowActiveDaily highlights the current slot and marks lower ids as done.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class DailyMain : MonoBehaviour {
	public static DailyMain Instance;
	
	public StatsControl statsControl;
	public GameObject root;
	public int activeDaily;
	public GameObject dailyList;

	public GameObject getBTN;
	public Text dailyDiscriptionLabel;
	public Text dailyMainLabel;

	public List<GameObject> days;
	private dailyItem activeDayItem;

	private DateTime lastDay;
	private DateTime currentDay;

	public GameObject dailyIndicator;

	private bool isActiveDaily = false;
	// Use this for initialization
	void Start () {
		if (Instance == null)
		{
			Instance = this;
		}

		dailyDiscriptionLabel.text = TextReplace.FirstUpper("comeBack");
		dailyMainLabel.text = TextReplace.FirstUpper("dailyBonus");
		getBTN.transform.GetChild(0).GetComponent<Text>().text = TextReplace.FirstUpper("get");
		
		activeDaily = PlayerPrefs.GetInt("passDay");
		
		
		CheckTime();
	}

	public void CheckTime()
	{
		currentDay = DateTime.Now;
		if(PlayerPrefs.GetInt("firstDaily") == 0)
		{
			print("first");
			getBTN.SetActive(true);
			isActiveDaily = true;
			dailyIndicator.GetComponent<Animator>().SetBool("available", true);
			return;
		}
		// An empty lastDay starts the clock at now without enabling a claim.
		if(PlayerPrefs.GetString("lastDay") == string.Empty)
		{
		lastDay = currentDay;
		PlayerPrefs.SetString("lastDay", lastDay.ToString());
		}else
		{
			// DateTime.Parse reads back the ToString text saved by this class, both in the current
			// culture's format.
			lastDay = DateTime.Parse(PlayerPrefs.GetString("lastDay"));
		
		
			// The wait is counted in elapsed hours, not calendar days: a claim at 20:00 opens
			// again just after 20:00 the next day.
			if((currentDay - lastDay).TotalHours > 24)
			{
				getBTN.SetActive(true);
				isActiveDaily = true;

			}else
			{
				getBTN.SetActive(false);
			}

			if(isActiveDaily)
			{
				dailyIndicator.GetComponent<Animator>().SetBool("available", true);
			}else
			{
				dailyIndicator.GetComponent<Animator>().SetBool("available", false);
			}
		}


	}
	
	
	public void OpenDailyWindow()
	{
		root.SetActive(true);
		CheckTime();
		ShowActiveDaily();
		statsControl.gameObject.GetComponent<AdmobControl>().ShowNoAdsWindow();
	}

	public void CloseDailyWindow()
	{
		root.SetActive(false);
	}

	private void ShowActiveDaily()
	{
		for (int i = 0; i < dailyList.transform.childCount; i++)
		{
			days.Add(dailyList.transform.GetChild(i).gameObject);
		}

		foreach (var day in days)
		{
			// The slot whose id equals activeDaily is kept for GetDaily and shown with the yellow
			// panel. Lower ids show as done, higher ones as not done.
			if (activeDaily == day.GetComponent<dailyItem>().id)
			{
				activeDayItem = day.GetComponent<dailyItem>();
				day.GetComponent<dailyItem>().activeDailyYellowPanel.SetActive(true);
				day.GetComponent<dailyItem>().done.SetActive(false);





			}else
			{
				if (activeDaily > day.GetComponent<dailyItem>().id)
				{
					day.GetComponent<dailyItem>().done.SetActive(true);

				}else
				{
					day.GetComponent<dailyItem>().done.SetActive(false);
				}
				
				day.GetComponent<dailyItem>().activeDailyYellowPanel.SetActive(false);
			}
		}
	}

	public void GetDaily()
	{
			// GetDaily uses activeDayItem, which ShowActiveDaily sets, so the window must have
			// been opened first.
			PlayerPrefs.SetInt("firstDaily", 1);
			activeDayItem.done.SetActive(true);
			activeDayItem.activeDailyYellowPanel.SetActive(false);
			lastDay = currentDay;
			
		
		int currency = PlayerPrefs.GetInt("money");
		currency += GameVariable.daylyBonuces[activeDaily];
		PlayerPrefs.SetInt("money", currency);
		statsControl.GetMoney();
		// Slots run 0 to 6 and wrap: after the slot-6 reward the next claim is slot 0 again.
		if(activeDaily < 6)
		{
			activeDaily += 1;
		}else
		{
			activeDaily = 0;
		}


		PlayerPrefs.SetInt("passDay", activeDaily);
		PlayerPrefs.SetString("lastDay", lastDay.ToString());
		// With lastDay now equal to now, CheckTime hides the get button. CheckTime never sets
		// isActiveDaily to false, so it is cleared here and the indicator switched off.
		CheckTime();
		isActiveDaily = false;
		dailyIndicator.GetComponent<Animator>().SetBool("available", false);
	}

}

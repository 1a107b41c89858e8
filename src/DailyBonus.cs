/*
 * Tracks a daily login streak in PlayerPrefs and pays a reward for the current position in a
 * seven-day cycle. Start disables the claim button and runs CheckBonus. CheckBonus compares
 * today's date with the stored day, month and two-digit year, then sets the streak counter "bonus"
 * and saves today's date. On a new day it also calls AddBonus to animate and enable the button.
 * ApplyBut pays the reward for slot (bonus - 1) % 7 unless that grid cell's animator already has
 * isGot, then toggles the panel through ShowPanel, which redraws the grid and marks the slot as
 * got when opening.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;


public class DailyBonus : MonoBehaviour
{
    public Sprite dayOn, dayOff;
    public GameObject daysGrid, pDailyBonus, bDailyBonus;
    /// <summary>
    /// Sprites for grid cells up to the streak position (active) and after it (inactive).
    /// </summary>
    public Sprite active, inactive;
    void Start()
    {
        // The claim button stays disabled until CheckBonus finds a new day and AddBonus enables
        // it.
        bDailyBonus.GetComponent<Button>().enabled = false;
        CheckBonus();
    }

    void CheckBonus()
    {
        // A stored day of 0 means no date has been saved, since GetInt returns 0 for a missing
        // key. The streak starts at 1 and the bonus is offered. Execution then falls through with
        // today's date stored, so the same-day test below returns early without a second AddBonus.
        if (PlayerPrefs.GetInt("day") == 0)
        {
            PlayerPrefs.SetInt("bonus", 1);
            // Dates are stored as day of month, month and two-digit year, each parsed back from
            // formatted text.
            PlayerPrefs.SetInt("day", Int32.Parse(DateTime.Now.ToString("dd")));
            PlayerPrefs.SetInt("month", Int32.Parse(DateTime.Now.ToString("MM")));
            PlayerPrefs.SetInt("year", Int32.Parse(DateTime.Now.ToString("yy")));
            AddBonus();
        }
        bool isDay = false;
        bool isMonth = false;
        bool isYear = false;
        // The stored day is yesterday's day of the month: a difference of 1, or across a month
        // boundary the last day of the month before (31 to 1, but not 30 to 1 after a 31-day month).
        if (PlayerPrefs.GetInt("day") == DateTime.Now.AddDays(-1).Day)
        {
            isDay = true;
        }
        if (Int32.Parse(DateTime.Now.ToString("MM")) - PlayerPrefs.GetInt("month") == 0)
        {
            isMonth = true;
        }
        // Stored month is the previous one and the day dropped by more than 28. For example,
        // stored 31 and today 1 gives -30, so the month counts as consecutive; 30 to 1 gives -29
        // and also passes.
        if (Int32.Parse(DateTime.Now.ToString("MM")) - PlayerPrefs.GetInt("month") == 1)
        {
            if ((Int32.Parse(DateTime.Now.ToString("dd")) - PlayerPrefs.GetInt("day")) < -28)
            {
                isMonth = true;
            }
        }

        // Entering March from a stored 28 or 29 gives -27 or -28, under -26, so both day and month
        // are accepted.
        if (Int32.Parse(DateTime.Now.ToString("MM")) - PlayerPrefs.GetInt("month") == 1)
        {
            if ((Int32.Parse(DateTime.Now.ToString("dd")) - PlayerPrefs.GetInt("day")) < -26)
            {
                if (Int32.Parse(DateTime.Now.ToString("MM")) == 3)
                {
                    isMonth = true;
                    isDay = true;
                }
            }
        }
        if (Int32.Parse(DateTime.Now.ToString("yy")) - PlayerPrefs.GetInt("year") == 0)
        {
            isYear = true;
        }
        // Stored year is last year, today is in January and the day dropped by more than 29 (31 to
        // 1 gives -30), so all three parts count as consecutive.
        if (Int32.Parse(DateTime.Now.ToString("yy")) - PlayerPrefs.GetInt("year") == 1)
        {
            if ((Int32.Parse(DateTime.Now.ToString("dd")) - PlayerPrefs.GetInt("day")) < -29)
            {
                if (Int32.Parse(DateTime.Now.ToString("MM")) == 1)
                {
                    isYear = true;
                    isMonth = true;
                    isDay = true;
                }
            }
        }
        // Same day, month and year means today was already handled, so nothing changes and the
        // button stays disabled.
        if ((Int32.Parse(DateTime.Now.ToString("dd")) - PlayerPrefs.GetInt("day") == 0) && ((Int32.Parse(DateTime.Now.ToString("MM")) - PlayerPrefs.GetInt("month") == 0) && ((Int32.Parse(DateTime.Now.ToString("yy")) - PlayerPrefs.GetInt("year") == 0))))
        {
            return;
        }
        else if ((isDay && isMonth) && isYear)
        {
            // Consecutive in all three parts extends the streak by one.
            PlayerPrefs.SetInt("bonus", PlayerPrefs.GetInt("bonus") + 1);
        }
        else
        {
            // Any other gap, such as a missed day, restarts the streak at 1.
            PlayerPrefs.SetInt("bonus", 1);
        }
        // Each new day offers the bonus again. Today's date is saved afterwards so a later run on
        // the same day hits the early return.
        AddBonus();
        PlayerPrefs.SetInt("day", Int32.Parse(DateTime.Now.ToString("dd")));
        PlayerPrefs.SetInt("month", Int32.Parse(DateTime.Now.ToString("MM")));
        PlayerPrefs.SetInt("year", Int32.Parse(DateTime.Now.ToString("yy")));
    }
    void AddBonus()
    {
        // Sets the available flag on the animator of the button's first grandchild and enables the
        // button so it can be pressed.
        bDailyBonus.transform.GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("available", true);
        bDailyBonus.GetComponent<Button>().enabled = true;
    }

    void UpdateVisual()
    {
        // Days up to the streak position in the seven-day cycle show as active. With bonus 9,
        // (9 - 1) % 7 + 1 = 2, so the first two cells light up, and bonus 7 lights all seven.
        for (int i = 0; i < (PlayerPrefs.GetInt("bonus") - 1) % 7 + 1; i++)
        {
            daysGrid.transform.GetChild(i).GetComponent<Image>().sprite = active;
            daysGrid.transform.GetChild(i).transform.GetChild(3).GetComponent<Image>().color = Color.white;
        }
        for (int i = (PlayerPrefs.GetInt("bonus") - 1) % 7 + 1; i < 7; i++)
        {
            daysGrid.transform.GetChild(i).GetComponent<Image>().sprite = inactive;
            daysGrid.transform.GetChild(i).transform.GetChild(3).GetComponent<Image>().color = new Color32(0, 0, 0, 0);
        }
    }

    public void ApplyBut()
    {
        // The slot index (bonus - 1) % 7 maps streak 1 to slot 0 and streak 8 back to slot 0. The
        // cell's isGot flag, which ShowPanel sets when the panel opens, skips the payout.
        if (!daysGrid.transform.GetChild((PlayerPrefs.GetInt("bonus") - 1) % 7).GetComponent<Animator>().GetBool("isGot"))
        {
            int money = PlayerPrefs.GetInt("money");
            switch ((PlayerPrefs.GetInt("bonus") - 1) % 7)
            {
                case 0:
                    money += GameVariable.daylyBonuces[0];
                    break;
                case 1:
                    money += GameVariable.daylyBonuces[1];
                    break;
                case 2:
                    money += GameVariable.daylyBonuces[2];
                    break;
                case 3:
                    money += GameVariable.daylyBonuces[3];
                    break;
                case 4:
                    money += GameVariable.daylyBonuces[4];
                    break;
                case 5:
                    // Slot 5 pays no credits. It unlocks one random weapon whose isBuy is false
                    // and saves weapon<index> as 1, using its index in the full list. With nothing
                    // left to unlock, only UpdateWeapons runs.
                    List<Weapon> notBought = new List<Weapon>();
                    for (int i = 0; i < GetComponent<WeaponControl>().weapons.Count; i++)
                    {

                        if (GetComponent<WeaponControl>().weapons[i].isBuy == false)
                        {
                            notBought.Add(GetComponent<WeaponControl>().weapons[i]);

                        }
                    }
                    if (notBought.Count > 0)
                    {
                        // Range with int arguments excludes the upper bound, so the index stays
                        // within 0 to Count - 1.
                        int randomIndex = UnityEngine.Random.Range(0, notBought.Count);
                        notBought[randomIndex].isBuy = true;
                        PlayerPrefs.SetInt("weapon" + GetComponent<WeaponControl>().weapons.IndexOf(notBought[randomIndex]), 1);
                    }
                    GetComponent<WeaponControl>().UpdateWeapons();
                    break;
                case 6:
                    money += GameVariable.daylyBonuces[6];
                    break;
            }
            // The money total is written back for every slot (unchanged for slot 5) before
            // GetMoney on StatsControl is called.
            PlayerPrefs.SetInt("money", money);
            GetComponent<StatsControl>().GetMoney();
        }
        // ShowPanel runs even when the slot was already claimed. Afterwards the button's indicator
        // is cleared and the button disabled until the next day's CheckBonus.
        ShowPanel();
        bDailyBonus.transform.GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("available", false);
        bDailyBonus.GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// Redraws the grid, then toggles the panel. Opening marks the current slot's cell as got,
    /// which ApplyBut checks before paying; closing leaves that flag as it is.
    /// </summary>
    public void ShowPanel()
    {
        UpdateVisual();
        if (pDailyBonus.activeInHierarchy)
        {
            pDailyBonus.SetActive(false);

        }
        else
        {
            pDailyBonus.SetActive(true);
            daysGrid.transform.GetChild((PlayerPrefs.GetInt("bonus") - 1) % 7).GetComponent<Animator>().SetBool("isGot", true);
        }

    }
}

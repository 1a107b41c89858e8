/*
 * Fills a daily reward cell's labels at Start. The title is the day number plus the upper-cased
 * day word, and the description is either the random-weapon text or that day's credit amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextDays : MonoBehaviour {

public int currentDay;
public Text dayTitleText;
public Text dayDescriptionText;

public bool isRandomWeapon;

// Use this for initialization
void Start ()
{
    dayTitleText.text = currentDay.ToString() + " " + TextReplace.FirstUpper("day").ToUpper();
    if(isRandomWeapon)
    {
        dayDescriptionText.text = Words.GetWords("randWeapon").ToUpper();
    }else
    {
        // currentDay is one-based, so day 1 reads slot 0 of daylyBonuces, and only values 1 to 7
        // fall inside the list.
        dayDescriptionText.text = GameVariable.daylyBonuces[currentDay - 1].ToString() + " " + Words.GetWords("credits").ToUpper();
    }

}
}

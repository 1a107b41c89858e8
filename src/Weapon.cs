/*
 * Drives one weapon entry in the shop grid: it shows the price, works out from the saved "money"
 * and per-slot "weapon" PlayerPrefs keys whether the entry is affordable and bought, and toggles
 * its second child accordingly. Clicks are passed on to the WeaponControl on the object named
 * "Main Camera".
 */
using UnityEngine;
using UnityEngine.UI;

public class Weapon : MonoBehaviour
{
    public GameObject pref;
    public int prise;
    public bool isBuy, isAvaliable, isActive;
    public int statsWeapon;
    public Text priceText;
    public GameObject priceBack;

    public void UpdateVisual()
    {
        priceText.text = prise.ToString();
        // The entry is affordable when saved money is at least the price; for example, 600 money
        // against a price of 600 counts as available.
        if (PlayerPrefs.GetInt("money") >= prise)
        {
            isAvaliable = true;

        }
        else
        {
            isAvaliable = false;
        }
        if (isAvaliable)
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(true);
        }
        // The bought flag is read by sibling index, so an entry's position under its parent must
        // match the list index WeaponControl.BuySuccess saves it under.
        if (PlayerPrefs.GetInt("weapon" + transform.GetSiblingIndex()) == 1)
        {
            isBuy = true;
        }
        // The bought state decides child 1 last, overriding the affordability step: bought entries
        // hide the price backdrop and show child 1 only while active, and unbought entries always
        // show it.
        if (isBuy)
        {
            priceBack.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            if (!isActive)
            {
                transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    public void WeaponClick()
    {
        GameObject.Find("Main Camera").GetComponent<WeaponControl>().ClickWeapon(this);
    }
}

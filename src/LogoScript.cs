/*
 * Keeps its Image fully transparent until ads are disabled. The alpha is set to 1 when
 * BuyPackage_4 or BuyPackage_2 is stored as 1 at Start, or when succesDisableAds fires while this
 * object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class LogoScript : MonoBehaviour {

	
	// Use this for initialization
	void Start () 
	{
		GetComponent<Image>().color = new Color(1, 1, 1, 0);
        if(PlayerPrefs.GetInt("BuyPackage_4") == 1 || PlayerPrefs.GetInt("BuyPackage_2") == 1)
        {
            EnableImage();
        }
	}

    void OnEnable()
    {
        ShopInapp.succesDisableAds += EnableImage;
    }
    void OnDisable()
    {
        ShopInapp.succesDisableAds -= EnableImage;
    }

    void EnableImage()
    {
        GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

}

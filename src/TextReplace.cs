/*
 * Sets its Text at Start to the localized string for key, cased according to currentType, with
 * unknown values treated like DefaultType.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextReplace : MonoBehaviour {
	public typeString currentType;
	[SerializeField] protected string key;
	// Use this for initialization
	void Start () 
	{
        switch (currentType)
        {
            case typeString.DefaultType:
                GetComponent<Text>().text = Words.GetWords(key);
            break;
            case typeString.Upper:
                GetComponent<Text>().text = Words.GetWords(key).ToUpper();
                break;
            case typeString.Lower:
                GetComponent<Text>().text = Words.GetWords(key).ToLower();
                break;
            case typeString.FirstUpper:
                GetComponent<Text>().text = FirstUpper(key);
                break;

        default:
                GetComponent<Text>().text = Words.GetWords(key);
                break;
        }
    }

    /// <summary>
    /// Capitalises only the first character of the lookup result. For example, "bonus" becomes
    /// "Bonus" and the rest is kept as returned. An empty result makes Substring throw.
    /// </summary>
    public static string FirstUpper(string _key)
    {
        string temp = Words.GetWords(_key);
        temp = temp.Substring(0, 1).ToUpper() + temp.Remove(0, 1);
        return temp;
    }

}
public enum typeString {DefaultType, Upper, Lower, FirstUpper };

/*
 * Sets its Text at Start to the localized string for currentKey, upper-cased when isUpperCase is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TextTranslator : MonoBehaviour {
    public string currentKey;
    public bool isUpperCase;

    // Use this for initialization
    void Start ()
    {
        if(isUpperCase)
        {
            GetComponent<Text>().text = Words.GetWords(currentKey).ToUpper();
        }else
        {
            GetComponent<Text>().text = Words.GetWords(currentKey);
        }
    }
}

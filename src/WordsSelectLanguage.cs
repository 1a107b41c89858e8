/*
 * Chooses a language code at startup from the device language, or from the inspector's
 * SelectLanguage, and applies it through Words. The static SetWords lets other code restrict the
 * choice to a supported list, falling back to EN.
 */
using System.Linq;
using UnityEngine;
public class WordsSelectLanguage:MonoBehaviour
{
    
    /// <summary>
    /// System, Indian, Macedonian and Faroese have no code mapping and end up as "undefined", which
    /// Words loads as EN.
    /// </summary>
    public enum Language
	{
		System,
		English,
		German,
		Italian,
		Spanish,
		Portuguese,
		Polish,
		French,
		Chinese,
		Japanese,
		Russian,
		Korean,
		Turkish,
		Indian,
		Danish,
		Norwegian,
		Macedonian,
        Faroese
    }
 
	/// <summary>
	/// The default value is System, the first member.
	/// </summary>
	public Language SelectLanguage = new Language();

	/// <summary>
	/// Holds the code chosen in Awake; _SetWords reuses it later.
	/// </summary>
	private string deviceLocalization="undefined";

 private static WordsSelectLanguage single;
 private SystemLanguage deviceLanguage;
 const string MULTI = "MULTI";
    /// <summary>
    /// Persists across scenes and applies the device language, or SelectLanguage when it is not System,
    /// at once, before any supported list is given; the last instance to wake becomes single.
    /// </summary>
    private void Awake()
    {
        Object.DontDestroyOnLoad(gameObject);
        single = this;
        deviceLanguage = Application.systemLanguage;
        deviceLocalization = ConvertToLocalizationFromLanguage(deviceLanguage);
        if (SelectLanguage != Language.System)
        {
            // The enum member's name is converted by string, so renaming a member breaks its
            // mapping.
            deviceLocalization = ConverToSelectedLocalization(SelectLanguage.ToString());
        }
        print(deviceLocalization);
        Words.SetLocalization(deviceLocalization);
    }
 /// <summary>
 /// Needs a WordsSelectLanguage that has already run Awake; otherwise it logs an error and does
 /// nothing.
 /// </summary>
 public static void SetWords(string[] supportedLanguage)
 {
  if (single == null)
  {
   Debug.LogError("Add a script \"WordsSelectLanguage.cs\" in start scene!");
   return;
  }

  single._SetWords(supportedLanguage);
 }

 private void _SetWords(string[] supportedLanguage)
 {
  // A code found in the list is applied again; otherwise EN is applied, but only when the list is
  // non-empty. For example, device "DE" with the list "EN", "FR" switches to EN, while an empty
  // list leaves the current language.
  if (BuildSupportLocalization(deviceLocalization, supportedLanguage))
  {
   Words.SetLocalization(deviceLocalization);
   return;
  }

  if (supportedLanguage.Length > 0)
  {
   Words.SetLocalization("EN");
  }
 }

 private bool BuildSupportLocalization(string nLocalization, string[] nSupportedLocalization)
 {
  // The comparison is exact and case-sensitive.
  return nSupportedLocalization.Any(tBuildLocalization => nLocalization == tBuildLocalization);
 }



 /// <summary>
 /// Both Chinese variants map to ZH, and any language not listed returns "undefined".
 /// </summary>
 private string ConvertToLocalizationFromLanguage(SystemLanguage sLanguage)
 {
  switch (sLanguage)
  {
   case SystemLanguage.English: return "EN";
   case SystemLanguage.German: return "DE";
   case SystemLanguage.Italian: return "IT";
   case SystemLanguage.Spanish: return "ES";
   case SystemLanguage.Portuguese: return "PT";
   case SystemLanguage.Polish: return "PL";
   case SystemLanguage.French: return "FR";
   case SystemLanguage.Chinese: return "ZH";
   case SystemLanguage.Japanese: return "JA";
   case SystemLanguage.Russian: return "RU";
   case SystemLanguage.Korean: return "KO";
   case SystemLanguage.Turkish: return "TR";
   case SystemLanguage.Danish: return "DA";
   case SystemLanguage.Norwegian: return "NB";
   case SystemLanguage.ChineseSimplified:return "ZH";
   case SystemLanguage.ChineseTraditional:return "ZH";
   default: return "undefined";
  }
 }

 private string ConverToSelectedLocalization(string language)
 {
  switch (language)
  {
   case "English": return "EN";
   case "German": return "DE";
   case "Italian": return "IT";
   case "Spanish": return "ES";
   case "Portuguese": return "PT";
   case "Polish": return "PL";
   case "French": return "FR";
   case "Chinese": return "ZH";
   case "Japanese": return "JA";
   case "Russian": return "RU";
   case "Korean": return "KO";
   case "Turkish": return "TR";
   case "Danish": return "DA";
   case "Norwegian": return "NB";
   default: return "undefined";
  }
 }
}

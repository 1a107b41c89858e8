/*
 * Keeps a static, lazily loaded translation table. It reads the Resources text asset
 * "WORDS/<code>", splits each row on apostrophes into a key and a value, and answers lookups with
 * "ERROR!" for missing keys. SetLocalization switches the code, reloads the table and raises
 * onLanguageChanged.
 */
using UnityEngine;
using System.Collections.Generic;
public class Words:MonoBehaviour
{
	public delegate void VoidDelegate();
	/// <summary>
	/// Starting with an empty delegate means raising the event without subscribers doesn't throw.
	/// </summary>
	public static event VoidDelegate onLanguageChanged=delegate{ };
	static string[] words;
	static Dictionary<string, string>  dWords  ;
	static string loc="EN";
	/// <summary>
	/// Maps the current code back to a SystemLanguage, with unknown codes giving English.
	/// </summary>
	public static SystemLanguage GetSystemLanguage()
	{
		switch (loc)
		{
		case"EN":return SystemLanguage.English;
		case"DE":return SystemLanguage.German;
		case"IT":return SystemLanguage.Italian;
		case"ES":return SystemLanguage.Spanish;
		case"PT":return SystemLanguage.Portuguese;
		case"PL":return SystemLanguage.Polish;
		case"FR":return SystemLanguage.French;
		case"ZH":return SystemLanguage.Chinese;
	    case"JA":return SystemLanguage.Japanese;
		case"RU":return SystemLanguage.Russian;
		case"KO":return SystemLanguage.Korean;
		case"TR":return SystemLanguage.Turkish;
		case"DA":return SystemLanguage.Danish;
		case"NB":return SystemLanguage.Norwegian;
		default :
			return SystemLanguage.English;
		}
	}
	public static void ReParse ()
	{
		Generate ();
	}
	public static string GetLocalization()
	{
		return loc;
	}
	public static string[] GetKeys()
	{
		if(dWords == null)
		{
			Generate ();
		}
		string[] keys=new string[dWords.Count];
		int index=0;
		foreach (string key in dWords.Keys) 
		{
			keys[index]=key;
			index++;
		}
		return keys;
	}
	static void Generate()
	{
		dWords=new Dictionary<string, string>();
		// "undefined", which WordsSelectLanguage produces for unmapped languages, falls back to
		// EN.
		if(loc=="undefined")
		{
			loc="EN";
		}
		print ("deviceLocalization "+loc);
		
		string path="WORDS/"+loc;
		TextAsset asset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		if(asset!=null)
		{
			// Field 1 is the key, and fields from 3 onward are joined back with apostrophes except
			// before the last two. For example, 'key' = 'it's' splits into "", "key", " = ", "it",
			// "s", "", which gives the value it's. Rows with too few fields and duplicate keys
			// throw and are skipped.
			string[] rows =asset.text.Split('\n');
			char[] sep ={'\''};
			for (int i =0; i<rows.Length; i++) 
			{
				try
				{
					string value=string.Empty;
						for(int ii=3;ii<rows[i].Split(sep).Length;ii++)
						{		
							value+=rows[i].Split(sep)[ii];
								if(ii<rows[i].Split(sep).Length-2)
								{
									value+="'";
								}
						}

					dWords.Add(rows[i].Split(sep)[1], value);
				}
				catch(System.Exception)
				{
				}
			}
		}
	}
	public static string GetWords(string key)
	{
		if(dWords==null)
		{
			Generate ();
		}
		try 
		{
			if(dWords.ContainsKey(key))
			{
				
				return dWords[key];
			}
			else
			{
				return "ERROR!";
			}
		}
		catch(System.Exception)
		{
			return "ERROR!";
		}
	}
 
	public static string example0;


	/// <summary>
	/// Returns the translation of "Hello"; assignments are ignored.
	/// </summary>
	public static string example1
	{
		get
		{
			return GetWords ("Hello");
		}
		set{}
	}


	/// <summary>
	/// The table is reloaded before the event fires, so listeners already read the new language.
	/// </summary>
	public static void SetLocalization(string nLocalization)
	{
		print (nLocalization);
		loc=nLocalization;
		Generate ();
		Words.onLanguageChanged();
	}
}

// Stand-in for the Unity engine's plain services and value types: PlayerPrefs (a file in the working
// folder), Debug (the console), Time, Random, Screen, Application, Resources (text files beside the
// program), Color, Vector3, Quaternion, Animator, Camera, AudioSource, WWW (a real HTTP GET) and the
// inspector attributes. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Kept in PlayerPrefs.txt in the working folder: read on first use, written by Save.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in this text file and reach disk only through Save. Unity uses platform
		/// storage and also writes it when the application quits.
		/// </summary>
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> stored;

		static Dictionary<string, string> Values
		{
			get
			{
				if (stored == null)
					stored = File.Exists(FileName)
						? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				return stored;
			}
		}

		public static int GetInt(string key)
		{
			string value;
			int number;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { stored = new Dictionary<string, string>(); }

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>min included, max excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew();
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed width, while Unity reports the real screen's width.
		/// </summary>
		public static int width = 1080;
	}

	public enum SystemLanguage
	{
		Chinese, Danish, English, French, German, Italian, Japanese, Korean, Norwegian, Polish,
		Portuguese, Russian, Spanish, Turkish, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		/// <summary>The language of the OS culture (LANG), e.g. ru_RU gives Russian.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage language;
				return Enum.TryParse(CultureInfo.CurrentCulture.EnglishName.Split(" (")[0], out language) ? language : SystemLanguage.Unknown;
			}
		}
	}

	/// <summary>Loads Resources/PATH.txt beside the program as a TextAsset; null when there is none.</summary>
	public static class Resources
	{
		/// <summary>
		/// The type argument is ignored and only .txt files are found. Unity loads any asset of the
		/// requested type.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		/// <summary>
		/// Prints as (1, 1, 1, 1), while Unity's Color prints as RGBA(1.000, 1.000, 1.000, 1.000).
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Only the angles are kept. Unity computes a real rotation quaternion from them.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { }
		public void Stop() { }
	}

	/// <summary>A real HTTP GET; text is empty when it failed.</summary>
	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient();
		Task<string> request;

		public WWW(string url) { request = Get(url); }

		static async Task<string> Get(string url)
		{
			try { return await client.GetStringAsync(url); }
			catch (Exception) { return ""; }
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return isDone ? request.Result : ""; } }
		public void Dispose() { }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
}

// Stand-in for the Unity engine (not the engine): saved values, kept in a small file in the working
// directory so that a save survives a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			// This stub rewrites the whole file on every set, unlike Unity, which writes saved
			// values on PlayerPrefs.Save or at quit.
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(file);
		}
	}
}

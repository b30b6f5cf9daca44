// Stand-in for the Unity engine's PlayerPrefs: kept in a plain text file, a key and its value a line,
// named by PLAYERPREFS_FILE or else playerprefs.txt in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

		private static string file
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
		}

		// Reads back what the last run saved
		internal static void Load()
		{
			prefs.Clear();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('=')))
				{
					prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value.ToString();
		}

		// A missing key reads 0
		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		// A missing key reads ""
		public static string GetString(string key)
		{
			return prefs.GetValueOrDefault(key, "");
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void Save()
		{
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}

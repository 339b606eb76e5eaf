// Stand-in for the Unity engine's PlayerPrefs: typed values kept in a file in
// Application.persistentDataPath, written on each Set and on Save. When the data path changes the
// file of the new folder is read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string loadedFrom;

		// One line a value: type letter (i, f, s), key and value, URI-escaped, tab-separated.
		static Dictionary<string, object> Values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (file == loadedFrom) return values;
				loadedFrom = file;
				values = new Dictionary<string, object>();
				if (!File.Exists(file)) return values;
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string k = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
					if (p[0] == "i") values[k] = int.Parse(v, CultureInfo.InvariantCulture);
					else if (p[0] == "f") values[k] = float.Parse(v, CultureInfo.InvariantCulture);
					else values[k] = v;
				}
				return values;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		/// <summary>
		/// Each Set, DeleteKey and DeleteAll here rewrites the file at once. Unity keeps these
		/// values in platform storage and writes them to disk only on Save or when the application
		/// quits.
		/// </summary>
		static void Set(string key, object value) { Values[key] = value; Save(); }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> e in Values)
			{
				string type = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string v = e.Value is float ? ((float)e.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Uri.EscapeDataString(e.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
			File.WriteAllText(loadedFrom, b.ToString());
		}
	}
}

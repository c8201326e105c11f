// Stand-in for UnityEngine's PlayerPrefs: kept in a text file (PLAYERPREFS, else PlayerPrefs.txt) so a save outlives the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> data;

		static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS");
				return string.IsNullOrEmpty(p) ? "PlayerPrefs.txt" : p;
			}
		}

		// Loaded on first use; one line a key: type, key and value, tab-separated and URI-escaped.
		static SortedDictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new SortedDictionary<string, object>(StringComparer.Ordinal);
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] part = line.Split('\t');
						if (part.Length != 3) continue;
						string key = Unescape(part[1]), value = Unescape(part[2]);
						data[key] = part[0] == "int" ? int.Parse(value, CultureInfo.InvariantCulture)
							: part[0] == "float" ? float.Parse(value, CultureInfo.InvariantCulture)
							: (object)value;
					}
				return data;
			}
		}

		/// <summary>
		/// Unity's PlayerPrefs has no such member: dropping the cached keys makes the next read
		/// load the file again, so any change made since the last Save is lost.
		/// </summary>
		internal static void Reload() => data = null;

		public static int GetInt(string key) => Data.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => Data.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static string GetString(string key) => Data.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => Data[key] = value;
		public static void SetFloat(string key, float value) => Data[key] = value;
		public static void SetString(string key, string value) => Data[key] = value ?? "";
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteAll() => Data.Clear();

		public static void Save() =>
			File.WriteAllLines(FilePath, Data.Select(kv => Tag(kv.Value) + "\t" + Escape(kv.Key) + "\t" + Escape(Text(kv.Value))));

		// Every key and its value as text, sorted by key.
		public static IEnumerable<KeyValuePair<string, string>> All =>
			Data.Select(kv => new KeyValuePair<string, string>(kv.Key, Text(kv.Value))).ToList();

		static string Tag(object v) => v is int ? "int" : v is float ? "float" : "string";
		static string Text(object v) => Convert.ToString(v, CultureInfo.InvariantCulture);

		static string Escape(string s) => Uri.EscapeDataString(s);
		static string Unescape(string s) => Uri.UnescapeDataString(s);
	}
}

// Stand-in for the Unity engine's PlayerPrefs: a plain key file that lasts between runs, one
// "type key value" line per key, written whenever a value changes. Values keep the type they were
// set with; reading a key as another type gives the default, as Unity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		static string path;
		static readonly SortedDictionary<string, KeyValuePair<string, string>> values = new SortedDictionary<string, KeyValuePair<string, string>>(StringComparer.Ordinal);

		internal static string DefaultPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".racer_prefs"); }
		}

		internal static void Open(string file)
		{
			path = file ?? DefaultPath;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 3) values[Unescape(parts[1])] = new KeyValuePair<string, string>(parts[0], Unescape(parts[2]));
			}
		}

		/// <summary>The stored keys with their type and value, for the host's print.</summary>
		internal static IEnumerable<string> Lines()
		{
			return values.Select(v => v.Key + " = " + (v.Value.Key == "string" ? "\"" + v.Value.Value + "\"" : v.Value.Value) + " (" + v.Value.Key + ")");
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char n = s[++i];
				b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return b.ToString();
		}

		static void Set(string key, string type, string value)
		{
			KeyValuePair<string, string> old;
			if (values.TryGetValue(key, out old) && old.Key == type && old.Value == value) return;
			values[key] = new KeyValuePair<string, string>(type, value);
			if (path == null) return;
			File.WriteAllLines(path, values.Select(v => v.Value.Key + "\t" + Escape(v.Key) + "\t" + Escape(v.Value.Value)));
		}

		static string Get(string key, string type)
		{
			KeyValuePair<string, string> v;
			return values.TryGetValue(key, out v) && v.Key == type ? v.Value : null;
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "int");
			return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
	}
}

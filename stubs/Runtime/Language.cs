// Stand-in for the localisation package that the scripts call as Language (its demo leftover is
// src/LangDemoJS.cs). Texts come from one strings file per language code, "<CODE>.txt" of plain
// KEY=text lines, in the Languages folder beside the program (the game ships EN). The first
// language is the machine's where a file is shipped for it, else English; a switch is remembered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Language
{
	const string Fallback = "EN";
	const string ChoiceKey = "Language";
	static string current;
	static Dictionary<string, string> texts;

	static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Languages"); } }

	static string FileOf(string code) { return Path.Combine(Folder, code + ".txt"); }

	static string Loaded()
	{
		string wanted = PlayerPrefs.GetString(ChoiceKey, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant());
		if (current != wanted || texts == null) Read(File.Exists(FileOf(wanted)) ? wanted : Fallback);
		return current;
	}

	static void Read(string code)
	{
		current = code;
		texts = new Dictionary<string, string>();
		if (!File.Exists(FileOf(code))) return;
		foreach (string line in File.ReadAllLines(FileOf(code)))
		{
			int eq = line.IndexOf('=');
			if (eq > 0) texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
		}
	}

	/// <summary>The current language's text for the key; a key with no text gives the key.</summary>
	public static string Get(string key)
	{
		Loaded();
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	public static string CurrentLanguage() { return Loaded(); }

	public static void SwitchLanguage(string code)
	{
		PlayerPrefs.SetString(ChoiceKey, File.Exists(FileOf(code)) ? code : Fallback);
		Loaded();
	}
}

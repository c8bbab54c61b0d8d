using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// One run of the game: starts the player at the first scene and carries out the player's
	/// commands, one a line, printing what each did.
	/// </summary>
	public class Session
	{
		readonly TextWriter output;
		List<string> shown = new List<string>();
		bool capture;

		public Session(TextWriter output, TextWriter log, string prefsPath, RuntimePlatform platform, int width, int height)
		{
			this.output = output;
			EngineHost.Reset(prefsPath);
			EngineHost.Output = output;
			EngineHost.Log = log;
			EngineHost.SetPlatform(platform);
			EngineHost.SetScreen(width, height);
			EngineHost.SceneLoaded = name => output.WriteLine("scene " + name);
			EngineHost.Rendered = () => { if (capture) shown = Shown(); };
			Scenes.Register();
			EngineHost.Load(EngineHost.SceneNames[0]);
		}

		/// <summary>Carries out the commands until the input ends or says quit.</summary>
		public void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null)
			{
				if (!Do(line)) return;
			}
		}

		/// <summary>Carries out one command; false once the command was quit.</summary>
		public bool Do(string line)
		{
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return true;
			try
			{
				switch (w[0])
				{
					case "frames": Frames(Int(w, 1)); break;
					case "wait": Frames(Seconds(Num(w, 1))); break;
					case "tap": Tap(Num(w, 1), Num(w, 2)); break;
					case "click": Click(Arg(w, 1), w.Length > 2 ? Int(w, 2) : 1); break;
					case "hold": Hold(w); break;
					case "key": Key(Arg(w, 1), w.Length > 2 ? Num(w, 2) : 0f); break;
					case "tilt": EngineHost.SetTilt(Num(w, 1)); output.WriteLine("tilt " + Num(w, 1).ToString(CultureInfo.InvariantCulture)); break;
					case "screen": foreach (string l in shown) output.WriteLine(l); break;
					case "prefs": foreach (string p in EngineHost.Prefs) output.WriteLine(p); break;
					case "load": EngineHost.Load(Arg(w, 1)); break;
					case "mode": Mode(Arg(w, 1)); break;
					case "quit": return false;
					default: output.WriteLine("unknown command: " + w[0]); break;
				}
			}
			catch (ArgumentException e)
			{
				output.WriteLine(e.Message);
			}
			return true;
		}

		static string Arg(string[] w, int i)
		{
			if (i >= w.Length) throw new ArgumentException("missing argument for " + w[0]);
			return w[i];
		}

		static float Num(string[] w, int i)
		{
			float v;
			if (!float.TryParse(Arg(w, i), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) throw new ArgumentException("not a number: " + w[i]);
			return v;
		}

		static int Int(string[] w, int i) { return (int)Num(w, i); }
		static int Seconds(float s) { return Math.Max(1, (int)Math.Round(s / EngineHost.FrameStep)); }

		// The last frame of each command is kept for the screen print.
		void Frame(bool last)
		{
			capture = last;
			EngineHost.Frame();
			capture = false;
		}

		void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame(i == n - 1);
			output.WriteLine("ran " + n + " frames, in " + EngineHost.SceneName);
		}

		// Touches: each finger down in the first frame, held still in the frames between, lifted
		// in its own last frame.
		void Touch(params (float x, float y, int frames)[] fingers)
		{
			int n = fingers.Max(f => f.frames);
			for (int i = 0; i < n; i++)
			{
				EngineHost.SetTouches(fingers.Where(f => i < f.frames).Select(f => (f.x, f.y,
					i == 0 ? TouchPhase.Began : i == f.frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary)).ToArray());
				Frame(i == n - 1);
			}
			EngineHost.ClearTouches();
		}

		void Tap(float x, float y)
		{
			output.WriteLine("tap " + x + " " + y);
			Touch((x, y, 2));
		}

		// hold X Y SECONDS, and X Y SECONDS more for each other finger held at the same time.
		void Hold(string[] w)
		{
			var fingers = new List<(float, float, int)>();
			for (int i = 1; i == 1 || i < w.Length; i += 3)
			{
				float x = Num(w, i), y = Num(w, i + 1), seconds = Num(w, i + 2);
				output.WriteLine("hold " + x + " " + y + " for " + seconds + " s");
				fingers.Add((x, y, Math.Max(2, Seconds(seconds))));
			}
			Touch(fingers.ToArray());
		}

		void Key(string name, float seconds)
		{
			string key = name.ToLowerInvariant();
			EngineHost.SetKey(key, true);
			int frames = seconds > 0f ? Seconds(seconds) : 1;
			for (int i = 0; i < frames; i++) Frame(i == frames - 1);
			EngineHost.SetKey(key, false);
			output.WriteLine("key " + key + (seconds > 0f ? " for " + seconds + " s" : ""));
		}

		// The K-th GUI button of that texture name or text drawn last frame, else the uGUI Button
		// of that name.
		void Click(string name, int k)
		{
			KeyValuePair<string, Rect>[] hits = EngineHost.Buttons.Where(b => b.Key == name).ToArray();
			if (k >= 1 && k <= hits.Length)
			{
				Rect r = hits[k - 1].Value;
				output.WriteLine("click " + name + (hits.Length > 1 ? " " + k : ""));
				Touch((r.x + r.width / 2f, UnityEngine.Screen.height - (r.y + r.height / 2f), 2));
				return;
			}
			Button button = EngineHost.SceneObjects.Where(o => o.name == name && o.activeInHierarchy)
				.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
			if (button == null) { output.WriteLine("no button " + name + (k > 1 ? " " + k : "") + " on screen"); return; }
			if (!button.interactable) { output.WriteLine("button " + name + " is not interactable"); return; }
			output.WriteLine("click " + name);
			button.onClick.Invoke();
			Frame(true);
		}

		void Mode(string name)
		{
			if (name != "PoliceChase" && name != "OneOnOne") { output.WriteLine("mode is for PoliceChase or OneOnOne"); return; }
			PlayerPrefs.SetString("GameMode", name);
			output.WriteLine("GameMode " + name);
		}

		// What the frame shows: its texts, textures and buttons.
		static List<string> Shown()
		{
			List<string> output = new List<string>();
			output.Add("scene " + EngineHost.SceneName);
			// Has reads a component without making one on a placeholder.
			foreach (GameObject o in EngineHost.SceneObjects.Where(x => x.activeInHierarchy))
			{
				GUIText gt = EngineHost.Has<GUIText>(o);
				if (gt != null && gt.enabled)
					output.Add("text " + o.name + " \"" + Flat(gt.text) + "\"" + (gt.color.a < 0.995f ? " alpha " + gt.color.a.ToString("0.00", CultureInfo.InvariantCulture) : ""));
				TextMesh tm = EngineHost.Has<TextMesh>(o);
				if (tm != null && tm.text.Length > 0) output.Add("mesh " + o.name + " \"" + Flat(tm.text) + "\"");
				Text ut = EngineHost.Has<Text>(o);
				if (ut != null && ut.enabled && ut.text.Length > 0) output.Add("ui-text " + o.name + " \"" + Flat(ut.text) + "\"");
				GUITexture tx = EngineHost.Has<GUITexture>(o);
				if (tx != null && tx.enabled) output.Add("texture " + o.name + " " + tx.pixelInset);
				Button bt = EngineHost.Has<Button>(o);
				if (bt != null) output.Add("ui-button " + o.name + (bt.interactable ? "" : " (not interactable)"));
			}
			foreach (KeyValuePair<string, Rect> b in EngineHost.Buttons)
				output.Add("button " + (b.Key.Length > 0 ? b.Key : "(blank)") + " " + b.Value);
			return output;
		}

		static string Flat(string s) { return s.Replace("\n", "\\n"); }
	}
}

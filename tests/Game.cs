using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The engine stand-in is one player per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>A run of the game through the host's commands, with its own prefs file.</summary>
	public sealed class Game : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		readonly StringWriter log = new StringWriter();
		readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
		public readonly Session Session;

		public Game(RuntimePlatform platform = RuntimePlatform.Android, Action<Game> before = null)
		{
			if (before != null) before(this);
			Session = new Session(output, log, prefs, platform, 1280, 720);
		}

		/// <summary>A game started on the prefs another run left.</summary>
		public Game(Game earlier, RuntimePlatform platform = RuntimePlatform.Android)
		{
			prefs = earlier.prefs;
			Session = new Session(output, log, prefs, platform, 1280, 720);
		}

		/// <summary>Carries out the commands and returns what they printed.</summary>
		public string Do(params string[] commands)
		{
			output.GetStringBuilder().Clear();
			foreach (string c in commands) Session.Do(c);
			return output.ToString();
		}

		public string Screen() { return Do("screen"); }
		/// <summary>The engine's log so far: Debug.Log and the exceptions in the scripts' messages.</summary>
		public string Log { get { return log.ToString(); } }
		public string Scene { get { return EngineHost.SceneName; } }
		public int Int(string key, int otherwise = -1) { return PlayerPrefs.GetInt(key, otherwise); }
		public string Str(string key) { return PlayerPrefs.GetString(key, null); }

		/// <summary>Sets a pref as an earlier run of the game would have left it.</summary>
		public void Set(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public void Set(string key, string value) { PlayerPrefs.SetString(key, value); }

		/// <summary>From the splash to the home screen, as a first start.</summary>
		public Game Home()
		{
			Do("wait 4");
			Assert.Equal("HomeScreen", Scene);
			return this;
		}

		public void Dispose() { File.Delete(prefs); }
	}
}

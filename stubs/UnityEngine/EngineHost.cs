// Stand-in for the Unity player's loop: it keeps the running scene's objects, loads scenes through
// the compositions the host registers, sends the script messages by name in Unity's order, runs
// coroutines and Invoke, destroys objects at the end of the frame and steps the simulated clock.
// Nothing here waits on the wall clock, so a run with the same input gives the same result.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameStep = 1f / 60f;
		internal const float FixedStep = 0.02f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		// Scripts awake but not started, in the order they woke: Start follows that order.
		static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Delayed> calls = new List<Delayed>();
		static readonly List<Component> composed = new List<Component>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingLevel = -1;
		static bool loading;
		static float fixedDebt;
		internal static bool inFixedStep;
		internal static int frameCount;
		internal static float time;

		/// <summary>Where the game's printed output goes (Application.OpenURL, scene changes).</summary>
		public static TextWriter Output = Console.Out;
		/// <summary>Where the engine's log goes (Debug.Log, exceptions in messages).</summary>
		public static TextWriter Log = Console.Error;
		/// <summary>Told the name of each scene once it is loaded.</summary>
		public static Action<string> SceneLoaded;
		/// <summary>Called once a frame is drawn, before its destroys and scene load.</summary>
		public static Action Rendered;

		public static string SceneName { get; private set; } = "";
		public static IReadOnlyList<string> SceneNames { get { return scenes.Select(s => s.Key).ToList(); } }
		internal static int LoadedLevel { get; private set; }
		internal static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>The running scene's objects, in creation order.</summary>
		public static IReadOnlyList<GameObject> SceneObjects { get { return objects.Where(o => !o.destroyed).ToList(); } }

		/// <summary>Empties the player: no scene, no objects, fresh clock, input and prefs file.</summary>
		public static void Reset(string prefsPath)
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); unstarted.Clear(); doomed.Clear(); routines.Clear(); calls.Clear(); composed.Clear(); scenes.Clear();
			pendingLevel = -1; loading = false; fixedDebt = 0f; frameCount = 0; time = 0f;
			SceneName = ""; LoadedLevel = 0; SceneLoaded = null; Rendered = null;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Physics.Reset();
			Random.Reset();
			Screen.width = 1280; Screen.height = 720;
			Application.platform = RuntimePlatform.Android;
			PlayerPrefs.Open(prefsPath);
		}

		public static void AddScene(string name, Action compose) { scenes.Add(new KeyValuePair<string, Action>(name, compose)); }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }

		/// <summary>Opens a scene at once, as the player does with the first scene.</summary>
		public static void Load(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("no scene named " + name);
			LoadNow(index);
		}

		/// <summary>A blank object that stands for an asset (texture, material, sound, sprite).</summary>
		public static T Asset<T>(string name) where T : Object
		{
			T asset = (T)Activator.CreateInstance(typeof(T), true);
			asset.name = name;
			return asset;
		}

		/// <summary>A prefab: an object kept out of the scene until Instantiate copies it.</summary>
		public static GameObject Prefab(string name, GameObject parent = null)
		{
			GameObject p = new GameObject(name, true);
			if (parent != null) p.transform.Attach(parent.transform);
			return p;
		}

		/// <summary>Puts a child under a parent with the given local position, as a scene file does.</summary>
		public static GameObject Child(GameObject parent, GameObject child, Vector3 localPosition)
		{
			child.transform.Attach(parent.transform);
			child.transform.localPosition = localPosition;
			return child;
		}

		// ---- the player's input, read by the frames that follow ------------------------------

		public static void SetTouches(params (float x, float y, TouchPhase phase)[] touches)
		{
			Input.SetTouches(touches.Select(t => new KeyValuePair<Vector2, TouchPhase>(new Vector2(t.x, t.y), t.phase)).ToList());
		}

		public static void ClearTouches() { Input.SetTouches(new KeyValuePair<Vector2, TouchPhase>[0]); }
		public static void SetKey(string name, bool down) { Input.SetKey(name, down); }
		public static void SetTilt(float x) { Input.acceleration = new Vector3(x, 0f, 0f); }

		/// <summary>The GUI buttons drawn in the last frame, in drawing order: label and rect.</summary>
		public static IReadOnlyList<KeyValuePair<string, Rect>> Buttons
		{
			get { return GUI.LastFrame.Select(d => new KeyValuePair<string, Rect>(d.label, d.rect)).ToList(); }
		}

		public static IEnumerable<string> Prefs { get { return PlayerPrefs.Lines(); } }

		/// <summary>The object's own component of that type, without making one on a placeholder.</summary>
		public static T Has<T>(GameObject o) where T : Component { return (T)o.Find(c => c is T); }

		// ---- the frame --------------------------------------------------------------------

		/// <summary>Runs one frame of the player.</summary>
		public static void Frame()
		{
			frameCount++;
			// Every frame here lasts exactly 1/60 s times timeScale, unlike Unity, where deltaTime
			// follows the measured length of each frame.
			float dt = FrameStep * Time.timeScale;
			Time.frameDelta = dt;
			// realtimeSinceStartup moves by the same fixed 1/60 s each frame, whatever timeScale
			// is, whereas Unity reads it from the wall clock.
			Time.realtimeSinceStartup += FrameStep;
			time += dt;
			Time.timeSinceLevelLoad += dt;

			RunStarts();
			fixedDebt += dt;
			while (fixedDebt >= FixedStep - 1e-6f)
			{
				fixedDebt -= FixedStep;
				inFixedStep = true;
				RunStarts();
				Send("FixedUpdate");
				Physics.Step(FixedStep);
				inFixedStep = false;
			}
			RunStarts();
			Send("Update");
			RunRoutines();
			RunCalls();
			Send("LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once a frame here, while Unity calls it several times a frame, once for
			// each GUI event such as layout, repaint and input.
			Send("OnGUI");
			GUI.EndFrame();
			if (Rendered != null) Rendered();
			Input.EndFrame();
			RunDestroys();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadNow(level);
			}
		}

		static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour b in unstarted.ToArray())
				{
					if (b.destroyed) { unstarted.Remove(b); continue; }
					if (!b.enabled || !b.go.activeInHierarchy) continue;
					unstarted.Remove(b);
					b.started = true;
					again = true;
					object result = Call(b, "Start", null);
					IEnumerator routine = result as IEnumerator;
					if (routine != null) StartCoroutine(b, routine);
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.started && b.enabled && b.go.activeInHierarchy) Call(b, message, null);
		}

		internal static void SendTo(GameObject target, string message, object argument)
		{
			foreach (Component c in target.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.destroyed && b.enabled && b.go.activeInHierarchy) Call(b, message, argument);
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			return m;
		}

		// Runs a message; an exception is logged with the script and message, and the loop goes on.
		static object Call(MonoBehaviour b, string message, object argument)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				Log.WriteLine(b.GetType().Name + "." + message + ": " + inner.GetType().Name + ": " + inner.Message + FirstFrame(inner));
				return null;
			}
		}

		static string FirstFrame(Exception e)
		{
			string trace = e.StackTrace ?? "";
			string line = trace.Split('\n').FirstOrDefault(l => l.Contains(" in ")) ?? trace.Split('\n').FirstOrDefault() ?? "";
			return line.Length > 0 ? " (" + line.Trim() + ")" : "";
		}

		// ---- objects ------------------------------------------------------------------------

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (c.go.isPrefab || loading)
			{
				composed.Add(c);
				if (b != null && !c.go.isPrefab) behaviours.Add(b);
				return;
			}
			if (b == null) return;
			behaviours.Add(b);
			if (c.go.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) Awake(b);
			if (!b.destroyed && b.enabled && b.go.activeInHierarchy) Call(b, "OnEnable", null);
		}

		static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			unstarted.Add(b);
			Call(b, "Awake", null);
		}

		// Sends Awake (first time) and OnEnable to the scripts of an object that has just become
		// active, and of its active children.
		internal static void Activate(GameObject go)
		{
			if (loading) return;
			foreach (MonoBehaviour b in Tree(go).Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				if (!b.destroyed && b.go.activeInHierarchy) Wake(b);
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject g in Tree(child.go)) yield return g;
		}

		// Instantiate: the object, its children and their components are copied; public fields
		// are copied, and references into the copied tree point at the copies.
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.name = source.name + "(Clone)";
			if (copy.activeInHierarchy) Activate(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
				if (n is MonoBehaviour) behaviours.Add((MonoBehaviour)n);
				if (loading) composed.Add(n);
			}
			foreach (Transform child in source.transform.children.ToArray())
				CopyTree(child.go, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly && !(from is MonoBehaviour && from.GetType().Namespace == null);
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unity copies what it serializes: public fields of scripts, and the engine's own data.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || (!engineType && !f.IsPublic)) continue;
					// Private script fields stay at their defaults in the copy even when marked
					// SerializeField, whereas Unity's Instantiate copies those fields too.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			// Only arrays are copied element by element here. A List field in the copy is the same
			// list object as the source's, and any references in it still point into the source
			// tree, whereas Unity copies serialized lists and remaps them like arrays.
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj, float delay)
		{
			// Destroying a Transform is ignored silently here, whereas Unity logs an error and
			// tells the caller to destroy the GameObject instead.
			if (ReferenceEquals(obj, null) || obj.destroyed || obj is Transform) return;
			doomed.Add(new KeyValuePair<Object, float>(obj, time + delay));
		}

		static void RunDestroys()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (KeyValuePair<Object, float> d in doomed.ToList())
				{
					if (d.Value > time + 1e-6f) continue;
					doomed.Remove(d);
					DestroyNow(d.Key);
					again = true;
				}
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c == null) { obj.destroyed = true; return; }
				if (c is MonoBehaviour) Farewell((MonoBehaviour)c);
				c.destroyed = true;
				c.go.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.go);
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Farewell(b);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.Attach(null);
			objects.Remove(go);
		}

		static void Farewell(MonoBehaviour b)
		{
			if (b.awoken && !b.destroyed) Call(b, "OnDestroy", null);
			b.destroyed = true;
			behaviours.Remove(b);
		}

		// ---- scenes -------------------------------------------------------------------------

		internal static void RequestLoad(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0)
			{
				Log.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingLevel = index;
		}

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= scenes.Count) { Log.WriteLine("Scene #" + index + " is not in the build settings."); return; }
			pendingLevel = index;
		}

		static void LoadNow(int index)
		{
			foreach (GameObject go in objects.Where(o => !o.transform.root.go.persistent).ToList()) DestroyNow(go);
			doomed.RemoveAll(d => d.Key.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
			calls.RemoveAll(c => c.owner.destroyed);
			LoadedLevel = index;
			SceneName = scenes[index].Key;
			Time.timeSinceLevelLoad = 0f;
			loading = true;
			composed.Clear();
			try
			{
				scenes[index].Value();
				foreach (Component c in composed.ToList()) Placeholders.Fill(c);
			}
			finally
			{
				loading = false;
			}
			List<MonoBehaviour> wake = composed.OfType<MonoBehaviour>().ToList();
			composed.Clear();
			foreach (MonoBehaviour b in wake)
				if (!b.destroyed && b.go.activeInHierarchy && !b.awoken) Awake(b);
			foreach (MonoBehaviour b in wake)
				if (!b.destroyed && b.enabled && b.go.activeInHierarchy) Call(b, "OnEnable", null);
			if (SceneLoaded != null) SceneLoaded(SceneName);
		}

		// ---- coroutines and Invoke -----------------------------------------------------------

		class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float resumeTime;
			public int resumeFrame;
			public Coroutine waitFor;
			public Coroutine handle;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Log.WriteLine(r.owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message + FirstFrame(e));
					r.stack.Clear();
					break;
				}
				if (!more) { r.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator) { r.stack.Push((IEnumerator)current); continue; }
				WaitForSeconds wait = current as WaitForSeconds;
				r.resumeTime = wait != null ? time + wait.seconds : 0f;
				r.resumeFrame = frameCount + 1;
				r.waitFor = current as Coroutine;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.go.activeInHierarchy) { routines.Remove(r); r.handle.done = true; continue; }
				if (frameCount < r.resumeFrame || time + 1e-6f < r.resumeTime) continue;
				if (r.waitFor != null && !r.waitFor.done) continue;
				Step(r);
			}
		}

		class Delayed
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float repeat;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			calls.Add(new Delayed { owner = owner, method = method, due = time + delay, repeat = repeat });
		}

		static void RunCalls()
		{
			foreach (Delayed c in calls.ToArray())
			{
				if (c.owner.destroyed) { calls.Remove(c); continue; }
				if (time + 1e-6f < c.due) continue;
				if (c.repeat > 0f) c.due += c.repeat; else calls.Remove(c);
				MethodInfo m = Method(c.owner.GetType(), c.method);
				if (m == null) Log.WriteLine("Trying to Invoke method: " + c.owner.GetType().Name + "." + c.method + " couldn't be called.");
				else Call(c.owner, c.method, null);
			}
		}
	}

	public class Coroutine
	{
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// This class has no members here, unlike Unity's AsyncOperation, which reports isDone and
	/// progress.
	/// </summary>
	public class AsyncOperation
	{
	}

	public class Time
	{
		internal static float frameDelta = EngineHost.FrameStep;

		public static float deltaTime { get { return EngineHost.inFixedStep ? EngineHost.FixedStep * (timeScale > 0f ? 1f : 0f) : frameDelta; } }
		/// <summary>
		/// This gives the plain deltaTime, whereas Unity smooths its value over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Reset()
		{
			frameDelta = EngineHost.FrameStep;
			realtimeSinceStartup = 0f;
			timeSinceLevelLoad = 0f;
			timeScale = 1f;
		}
	}

	public class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		public static int loadedLevel { get { return EngineHost.LoadedLevel; } }
		/// <summary>
		/// The value is only stored. Frames still step by a fixed 1/60 s here, whereas Unity paces
		/// its frames to this rate.
		/// </summary>
		public static int targetFrameRate { get; set; }

		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
		/// <summary>
		/// The URL is printed to Output instead of being opened, as Unity would do with the
		/// system's browser.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.Output.WriteLine("OpenURL " + url); }
	}

	public class Debug
	{
		public static void Log(object message) { EngineHost.Log.WriteLine(message); }
		public static void LogError(object message) { EngineHost.Log.WriteLine("Error: " + message); }
	}
}

// Stand-in for the Unity engine's Input: the host feeds it the player's touches, keys and tilt
// frame by frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch
	{
		internal Vector2 pos;
		internal TouchPhase touchPhase;

		public Vector2 position { get { return pos; } }
		public TouchPhase phase { get { return touchPhase; } }
	}

	public class Input
	{
		static Touch[] current = new Touch[0];
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> pressed = new HashSet<string>();

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Vector3 acceleration { get; internal set; }

		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key.ToString().ToLowerInvariant()); }

		public static float GetAxis(string axisName)
		{
			// Any other axis gives 0 here, whereas Unity throws for an axis that is not set up.
			// Horizontal jumps straight to -1, 0 or 1 without Unity's smoothing.
			if (axisName != "Horizontal") return 0f;
			return (held.Contains("right") ? 1f : 0f) - (held.Contains("left") ? 1f : 0f);
		}

		internal static void Reset()
		{
			current = new Touch[0];
			held.Clear();
			pressed.Clear();
			acceleration = Vector3.zero;
		}

		// Touches of the coming frame, at Input coordinates (origin bottom left).
		internal static void SetTouches(IEnumerable<KeyValuePair<Vector2, TouchPhase>> list)
		{
			current = list.Select(t => new Touch { pos = t.Key, touchPhase = t.Value }).ToArray();
		}

		internal static void SetKey(string name, bool down)
		{
			if (down && held.Add(name)) pressed.Add(name);
			if (!down) held.Remove(name);
		}

		internal static void EndFrame()
		{
			pressed.Clear();
		}
	}
}

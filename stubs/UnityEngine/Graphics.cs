// Stand-in for the Unity engine's display, sound and asset types. Nothing is drawn or played: each
// keeps the values the scripts give it so that the host can print what a screen shows. GUI.Button
// answers the host's taps; GUITexture.HitTest tests a point against its placed inset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Texture : Object { internal Texture() { } }
	public class Sprite : Object { internal Sprite() { } }
	public class AudioClip : Object { internal AudioClip() { } }

	public class Material : Object
	{
		internal Material() { }
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material[] list = { EngineHost.Asset<Material>("Default-Material") };

		/// <summary>
		/// The getter copies only the array, and its Material objects are the same ones the
		/// renderer holds, whereas Unity's Renderer.materials gives this renderer its own
		/// instantiated copies of the materials.
		/// </summary>
		public Material[] materials { get { return (Material[])list.Clone(); } set { list = (Material[])value.Clone(); } }
	}

	public class GUIElement : Behaviour
	{
		// GUI elements sit at their transform's position in viewport units (0 to 1).
		internal Vector2 ScreenOrigin()
		{
			Vector3 p = transform.position;
			return new Vector2(p.x * Screen.width, p.y * Screen.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Color color { get; set; } = Color.white;
		public Vector2 pixelOffset { get; set; }
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }

		public bool HitTest(Vector3 screenPosition)
		{
			Vector2 o = ScreenOrigin();
			Rect r = pixelInset;
			return new Rect(o.x + r.x, o.y + r.y, r.width, r.height).Contains(screenPosition.x, screenPosition.y);
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class Camera : Behaviour
	{
		const float FieldOfView = 60f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(o => o.Find(c => c is Camera) != null);
				return go == null ? null : (Camera)go.Find(c => c is Camera);
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.rotation.inverse * (position - transform.position);
			float tan = (float)Math.Tan(FieldOfView * Math.PI / 360.0);
			float aspect = Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
			float z = Math.Abs(local.z) < 1e-5f ? 1e-5f : local.z;
			return new Vector3(0.5f + local.x / (z * tan * aspect) / 2f, 0.5f + local.y / (z * tan) / 2f, local.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
	}

	public class LensFlare : Behaviour
	{
		public float brightness { get; set; } = 1f;
	}

	public class Animator : Behaviour { }

	public class EllipsoidParticleEmitter : Component
	{
		public Vector3 localVelocity { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float pitch { get; set; } = 1f;
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop is called, whereas Unity clears it once a clip that does
		/// not loop has played to its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The clip is ignored and isPlaying is left as it was, whereas Unity plays the clip once
		/// over whatever the source is already playing.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { isPlaying = false; }
	}

	public class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering { get; set; }
		public static int antiAliasing { get; set; }
		public static int masterTextureLimit { get; set; }
	}

	public class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public class GUI
	{
		internal struct Drawn
		{
			public Rect rect;
			public string label;
		}

		static List<Drawn> drawing = new List<Drawn>();
		static List<Drawn> last = new List<Drawn>();
		static Vector2? release;

		public static Color backgroundColor { get; set; } = Color.white;

		public static bool Button(Rect position, Texture image) { return Draw(position, image == null ? "" : image.name); }
		public static bool Button(Rect position, string text) { return Draw(position, text); }

		// A tap that ends in this frame clicks the first button drawn under it (GUI rects count y
		// down from the top).
		static bool Draw(Rect position, string label)
		{
			drawing.Add(new Drawn { rect = position, label = label });
			if (release == null || !position.Contains(release.Value.x, Screen.height - release.Value.y)) return false;
			release = null;
			return true;
		}

		internal static IReadOnlyList<Drawn> LastFrame { get { return last; } }

		internal static void Reset()
		{
			drawing.Clear();
			last.Clear();
			release = null;
			backgroundColor = Color.white;
		}

		internal static void BeginFrame()
		{
			drawing = new List<Drawn>();
			Touch ended = Input.touches.FirstOrDefault(t => t.phase == TouchPhase.Ended);
			release = Input.touches.Any(t => t.phase == TouchPhase.Ended) ? ended.position : (Vector2?)null;
		}

		internal static void EndFrame()
		{
			last = drawing;
			release = null;
		}
	}

	// Blank stand-ins for the art and scene objects of the missing scenes, made for the script
	// fields a composition leaves empty.
	static class Placeholders
	{
		static readonly Type[] kinds = { typeof(GameObject), typeof(Texture), typeof(Material), typeof(AudioClip), typeof(Sprite) };

		internal static void Fill(Component c)
		{
			if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Object).Assembly) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!kinds.Contains(f.FieldType) || !ReferenceEquals(f.GetValue(c), null)) continue;
				Object blank;
				if (f.FieldType == typeof(GameObject)) blank = new GameObject(f.Name) { isPlaceholder = true };
				else { blank = (Object)Activator.CreateInstance(f.FieldType, true); blank.name = f.Name; }
				f.SetValue(c, blank);
			}
		}
	}
}

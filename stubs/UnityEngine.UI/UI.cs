// Stand-in for Unity's uGUI (UnityEngine.UI), its events (UnityEngine.Events) and the event
// system namespace that a script imports. The components hold their values; a Button's onClick is
// wired by the scene compositions, as the Inspector did, and invoked by the host's click.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class Selectable : Behaviour
	{
		public bool interactable { get; set; } = true;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable
	{
		[System.NonSerialized] Events.UnityEvent clicks = new Events.UnityEvent();

		public Events.UnityEvent onClick { get { return clicks; } }
	}

	public class InputField : Selectable { }
}

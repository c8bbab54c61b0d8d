// Stand-in for the Unity engine's object model: UnityEngine.Object, GameObject, Component,
// Transform, Behaviour and MonoBehaviour. Objects live in the scene that EngineHost runs; a
// destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			// On a component, setting name here changes a field that this getter never reads, so
			// the component keeps its object's name; in Unity, setting a component's name renames
			// its GameObject.
			get { Component c = this as Component; return c != null && !ReferenceEquals(c.go, null) ? c.go.name : objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = EngineHost.Clone(source, position, rotation);
			if (original is GameObject) return copy;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj) { EngineHost.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { EngineHost.Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// This marks the root of the target's hierarchy; in Unity DontDestroyOnLoad works only
			// on root objects and warns for a child instead of keeping its root.
			if (go != null) go.transform.root.gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isPrefab;
		internal bool isPlaceholder;
		internal bool persistent;
		readonly Transform ownTransform;

		public string tag { get; set; } = "Untagged";

		// Scene objects join the running scene; EngineHost.Prefab makes objects that stay out of it.
		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			ownTransform = new Transform();
			ownTransform.go = this;
			components.Add(ownTransform);
			if (!prefab) EngineHost.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = ownTransform; t != null; t = t.parentTransform)
					if (!t.go.activeSelf || t.go.isPrefab) return false;
				return !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			if (value)
			{
				activeSelf = true;
				if (activeInHierarchy) EngineHost.Activate(this);
			}
			else
			{
				// Deactivating only clears the flag here; Unity also sends OnDisable to the
				// scripts on this object and its active children.
				activeSelf = false;
			}
		}

		internal Component Find(Func<Component, bool> match)
		{
			foreach (Component c in components)
				if (!c.destroyed && match(c)) return c;
			return null;
		}

		static bool IsNamed(Type t, string typeName)
		{
			for (; t != null; t = t.BaseType)
				if (t.Name == typeName) return true;
			return false;
		}

		// A placeholder stands in for an object the missing scene held: it gets any engine
		// component it is asked for.
		Component FindOrPlaceholder(Type type)
		{
			Component found = Find(c => type.IsInstanceOfType(c));
			// On a placeholder object, asking for a concrete engine component that is not there
			// adds one, whereas Unity's GetComponent never adds and gives null.
			if (found == null && isPlaceholder && type.Assembly == typeof(GameObject).Assembly && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
				found = AddComponent(type);
			return found;
		}

		public T GetComponent<T>() { return (T)(object)FindOrPlaceholder(typeof(T)); }
		public Component GetComponent(Type type) { return FindOrPlaceholder(type); }

		public Component GetComponent(string type)
		{
			Component found = Find(c => IsNamed(c.GetType(), type));
			if (found == null && isPlaceholder)
			{
				Type engineType = typeof(GameObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == type);
				if (engineType != null) found = FindOrPlaceholder(engineType);
			}
			return found;
		}

		public Component GetComponentInChildren(Type type)
		{
			if (activeInHierarchy)
			{
				Component own = FindOrPlaceholder(type);
				if (own != null) return own;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				Component c = child.go.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			EngineHost.Added(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag with no active object gives null, as in Unity, but so does a tag that is not
			// defined, where Unity throws.
			return EngineHost.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Toggling enabled here only sets the flag; in Unity it also sends OnEnable or OnDisable
		/// to a script.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPos); }
			set
			{
				if (parentTransform == null) { localPos = value; return; }
				Vector3 s = parentTransform.lossyScale;
				Vector3 l = parentTransform.rotation.inverse * (value - parentTransform.position);
				localPos = new Vector3(s.x == 0f ? 0f : l.x / s.x, s.y == 0f ? 0f : l.y / s.y, s.z == 0f ? 0f : l.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : Quaternion.Mul(parentTransform.rotation, localRot); }
			set { localRot = parentTransform == null ? value : Quaternion.Mul(parentTransform.rotation.inverse, value); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Setting the parent keeps the world position, rotation and scale, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(ps.x == 0f ? s.x : s.x / ps.x, ps.y == 0f ? s.y : s.y / ps.y, ps.z == 0f ? s.z : s.z / ps.z);
			}
		}

		// Parents without keeping the world placement: the prefab and scene builders place children locally.
		internal void Attach(Transform newParent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = Quaternion.Mul(localRot, Quaternion.Euler(xAngle, yAngle, zAngle)); }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			if (relativeTo == Space.Self) Rotate(xAngle, yAngle, zAngle);
			else rotation = Quaternion.Mul(Quaternion.Euler(xAngle, yAngle, zAngle), rotation);
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

		public void Invoke(string methodName, float time) { EngineHost.Invoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.Invoke(this, methodName, time, repeatRate); }
	}
}

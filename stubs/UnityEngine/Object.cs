// Stand-in for the Unity engine's object model (UnityEngine.Object, Component, Behaviour,
// MonoBehaviour, GameObject, Transform): only the members that the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			// Destroys at once; Unity destroys only after the current update loop.
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Engine.Keep(target);
		}

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in gameObject.components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				// Position stays as it is, while Unity keeps the world position.
				value?.children.Add(this);
			}
		}
	}

	public class GameObject : Object {
		public bool active = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Awake runs as the component is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				// Sent even to an inactive GameObject; Unity waits until it is active.
				Engine.Send(behaviour, "Awake");
			}
			return component;
		}

		// The object's own components come first, then its children's.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			// Includes inactive children; Unity's overload without an argument skips them.
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(found);
			}
		}
	}
}

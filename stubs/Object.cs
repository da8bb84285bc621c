// Stand-in for the Unity engine (not Unity itself): objects, components and the messages sent to
// scripts. Only what the game's scripts call, plus what the host needs to build a scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object (or a component of one) compares equal to null.
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed || o is Component c && c.gameObject.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }

		/// <summary>Copies a GameObject (tag, components with their field values) to a new live object.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A prefab is made with inScene false: it stays out of the scene.</summary>
		public GameObject(string name, bool inScene = true) {
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene) Engine.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T found) return found;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		/// <summary>Calls the script's method of that name, private or not, if it has one.</summary>
		internal void Send(string message, params object[] args) {
			if (!messages.TryGetValue((GetType(), message), out MethodInfo method))
				messages[(GetType(), message)] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		internal bool moved;
		/// <summary>Moves along the world axes (nothing here is rotated).</summary>
		public void Translate(Vector3 translation) {
			position = position + translation;
			moved = true;
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle); }
	}

	/// <summary>A box of side 1 centred on its object, as far as the physics here goes.</summary>
	public class Collider : Component { }
	public class Camera : Component { public bool enabled = true; }
	/// <summary>The speaker is not rebuilt: a sound played is a printed line.</summary>
	public class AudioSource : Component {
		public void Play() { Console.WriteLine("sound: " + name); }
	}
	public class Texture : Object { }
	public class Font : Object { }
	public class Material : Object { }
}

// Stand-in for the Unity engine (not Unity itself): the frame loop, physics, input, screen and the
// small engine types the scripts use. The renderer is not rebuilt: the screen (the cameras that are on,
// then what OnGUI draws) is printed as a line.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>The host's side of the engine: it starts a scene and runs frames at a fixed 60 a second.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<string> screen = new List<string>();
		static string shown = "";

		/// <summary>Clears everything, PlayerPrefs too, and loads the scene at once.</summary>
		public static void Start(string sceneName) {
			objects.Clear();
			doomed.Clear();
			PlayerPrefs.values.Clear();
			Input.Clear();
			Time.timeScale = 1;
			shown = "";
			SceneManager.LoadScene(sceneName);
			SceneManager.Apply();
		}

		public static void Frame() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour b) scripts.Add(b);
			foreach (MonoBehaviour b in scripts)
				if (!b.started && b != null) {
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in scripts) if (b != null) b.Send("Update");
			Triggers();
			screen.Clear();
			foreach (GameObject o in objects) if (o.GetComponent<Camera>()?.enabled == true) screen.Add("camera " + o.name);
			foreach (MonoBehaviour b in scripts) if (b != null) b.Send("OnGUI");
			string now = string.Join(" | ", screen);
			if (now != shown) Console.WriteLine("screen: " + (shown = now));
			Input.Clear();
			foreach (Object o in doomed) o.destroyed = true;
			doomed.Clear();
			objects.RemoveAll(o => o.destroyed);
			SceneManager.Apply();
		}

		/// <summary>Each collider that moved this frame against the others: where the boxes overlap,
		/// OnTriggerEnter goes to the scripts of both.</summary>
		static void Triggers() {
			List<GameObject> bodies = objects.FindAll(o => o.GetComponent<Collider>() != null);
			foreach (GameObject a in bodies) {
				if (!a.transform.moved) continue;
				a.transform.moved = false;
				foreach (GameObject b in bodies) {
					Vector3 p = a.transform.position, q = b.transform.position;
					if (a != b && Math.Abs(p.x - q.x) < 0.99f && Math.Abs(p.y - q.y) < 0.99f && Math.Abs(p.z - q.z) < 0.99f) {
						Enter(a, b);
						Enter(b, a);
					}
				}
			}
		}
		static void Enter(GameObject target, GameObject other) {
			foreach (Component c in target.components)
				if (c is MonoBehaviour b) b.Send("OnTriggerEnter", other.GetComponent<Collider>());
		}
	}

	public static class Physics {
		/// <summary>True when a live collider's box lies within radius of the position.</summary>
		public static bool CheckSphere(Vector3 position, float radius) {
			foreach (GameObject o in Engine.objects) {
				Vector3 c = o.transform.position;
				Vector3 nearest = new Vector3(Math.Clamp(position.x, c.x - 0.5f, c.x + 0.5f), Math.Clamp(position.y, c.y - 0.5f, c.y + 0.5f), Math.Clamp(position.z, c.z - 0.5f, c.z + 0.5f));
				if (Vector3.Distance(position, nearest) <= radius && o.GetComponent<Collider>() != null) return true;
			}
			return false;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
	}
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	public static class Mathf {
		public static float Round(float f) { return (float)Math.Round(f); }
	}
	public static class Random {
		static readonly System.Random source = new System.Random();
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 60; } }
	}
	public static class Screen {
		public const int width = 800, height = 600;
	}

	/// <summary>One frame's input, set by the host and cleared after the frame.</summary>
	public static class Input {
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly List<Touch> touches = new List<Touch>();
		static bool mouseDown;
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touches.Count; } }
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static void PressButton(string buttonName) { buttons.Add(buttonName); }
		public static void Click(float x) {
			mouseDown = true;
			mousePosition = new Vector3(x, Screen.height / 2, 0);
		}
		/// <summary>A touch also counts as a mouse press at the same place, as on a phone.</summary>
		public static void Tap(float x) {
			touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, Screen.height / 2) });
			Click(x);
		}
		internal static void Clear() {
			buttons.Clear();
			touches.Clear();
			mouseDown = false;
		}
	}
	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}
	public enum TouchPhase { Began }

	/// <summary>Kept in memory for the program's run.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	/// <summary>Each call adds to the frame's screen: a texture by its name, a box by its text.</summary>
	public static class GUI {
		public static void DrawTexture(Rect position, Texture image) { Engine.screen.Add(image.name); }
		public static void Box(Rect position, string text, GUIStyle style) { Engine.screen.Add(text); }
	}
	public class GUIStyle {
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}
	public enum TextAnchor { MiddleCenter }

	public static class Resources {
		/// <summary>The art is not shipped: a blank placeholder of the type, named after the path.</summary>
		public static Object Load(string path, Type systemTypeInstance) {
			Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
			placeholder.name = path;
			return placeholder;
		}
	}
}

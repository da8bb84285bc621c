// Stand-in for the Unity engine (not Unity itself): scene loading, and the ad service, which is
// not rebuilt (always ready; an ad shown is a printed line).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		/// <summary>The host's builder for each scene, which creates its objects in code.</summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string loaded, pending;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { pending = sceneName; }
		public static Scene GetSceneByName(string name) { return new Scene { name = name }; }
		public static bool SetActiveScene(Scene scene) { return scene.name == loaded; }

		/// <summary>Removes every object but those kept by DontDestroyOnLoad, then builds the pending scene.</summary>
		internal static void Apply() {
			if (pending == null) return;
			foreach (GameObject o in Engine.objects) o.destroyed = !o.kept;
			Engine.objects.RemoveAll(o => o.destroyed);
			loaded = pending;
			pending = null;
			builders[loaded]();
		}
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isShowing { get { return false; } }
		public static bool IsReady() { return true; }
		public static void Show() { Console.WriteLine("ad shown"); }
	}
}

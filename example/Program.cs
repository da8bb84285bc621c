// The host's part (what the Unity player and the two scenes would give): builds the "menu" and
// "scene" scenes in code, loads "menu" and shows its first frame, then runs one frame for each line
// of standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	public static void Main() {
		Boot();
		for (string line; (line = Console.ReadLine()) != null; ) Step(line);
	}

	public static void Boot() {
		SceneManager.builders["menu"] = BuildMenu;
		SceneManager.builders["scene"] = BuildScene;
		Engine.Start("menu");
		Engine.Frame();
	}

	/// <summary>L or R: that cube's button down; "click X" or "touch X": at x = X; a number N: N
	/// frames with nothing pressed; anything else: one frame with nothing pressed.</summary>
	public static void Step(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		if (word.Length == 1 && (word[0] == "L" || word[0] == "R")) Input.PressButton(word[0] + "Cube");
		else if (word.Length == 2 && word[0] == "click" && float.TryParse(word[1], out float x)) Input.Click(x);
		else if (word.Length == 2 && word[0] == "touch" && float.TryParse(word[1], out x)) Input.Tap(x);
		else if (word.Length == 1 && int.TryParse(word[0], out int n)) frames = n;
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	static void BuildMenu() {
		scr_menuSpin menu = new GameObject("menu").AddComponent<scr_menuSpin>();
		menu.yy = 1;
		menu.logo = new Texture { name = "logo" };
	}

	static void BuildScene() {
		Body("Cube_Left", "cube_l", 0, 0).AddComponent<scr_move>();
		Body("Cube_Right", "cube_r", 1, 0).AddComponent<scr_move>();
		GameObject block = new GameObject("block", false);
		block.AddComponent<scr_destroy>();
		block.AddComponent<Collider>();
		Body("DestroyCube_l", "Untagged", 0, -3).AddComponent<scr_blockCreator>().block = block;
		Body("DestroyCube_r", "Untagged", 4, 0).AddComponent<scr_blockCreator>().block = block;
		GameObject main = new GameObject("main") { tag = "main" };
		main.AddComponent<scr_score>();
		main.AddComponent<scr_sound>().bip = new GameObject("bip").AddComponent<AudioSource>();
		GameObject endCam = new GameObject("endCam");
		endCam.AddComponent<scr_endCam>().icon = new Texture { name = "icon" };
		endCam.AddComponent<Camera>().enabled = false;
	}

	static GameObject Body(string name, string tag, float x, float z) {
		GameObject body = new GameObject(name) { tag = tag };
		body.transform.position = new Vector3(x, 0.5f, z);
		body.AddComponent<Collider>();
		return body;
	}
}

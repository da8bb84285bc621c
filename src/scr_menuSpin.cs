/*
 * Spins the menu object by fixed degrees each frame and draws a centred logo until a click loads
 * the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scr_menuSpin : MonoBehaviour {
	public float xx, yy, zz;
	int cooldown = 0;
	float scrn_w;
	public Texture logo;
	bool drawGui = true;
	// Use this for initialization
	void Start () {
		// Keeps the object alive through the scene load, and drawGui hides its logo there.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (xx, yy, zz);
		
		if (Input.GetMouseButtonDown (0) && cooldown <= 0) {
			cooldown = 60;
			drawGui = false;
			SceneManager.LoadScene ("scene");
			SceneManager.SetActiveScene(SceneManager.GetSceneByName("scene"));
		}
	}
	void OnGUI(){
		
		
		
		if (drawGui) {
			
			GUI.DrawTexture (new Rect (Screen.width / 2 - 256, Screen.height / 2 - 256, 512, 512), logo);
		}
		
	}
}

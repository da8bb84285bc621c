using UnityEngine;

public class scr_move : MonoBehaviour {
	public int face = 0;
	
	bool faceChange = false;
	
	public int score = 0;
	
	GameObject cubeR;
	GameObject cubeL;
	
	bool faceChange_l = false;
	bool faceChange_r = false;
	
	//time dependant
	float cooldown = 60;
	// Use this for initialization
	void Start () {
		// Slows every timer and movement in the scene, since they all scale by deltaTime.
		Time.timeScale = 0.75f;
		cubeR = GameObject.FindGameObjectWithTag ("cube_r");
		cubeL = GameObject.FindGameObjectWithTag ("cube_l");
	}
	
	// Update is called once per frame
	void Update () {
		// Counts 60 fps frames; touches are ignored for the first 60.
		cooldown -= 1f * (Time.deltaTime*60);
		faceChange = false;
		switch (name) {
		case "Cube_Left":
			if (face == 0) {
			transform.Translate(new Vector3 (0, 0, -0.125f * (Time.deltaTime*60)));
			} else {
			transform.Translate(new Vector3 (-0.125f * (Time.deltaTime*60), 0, 0));
			}
			break;
		case "Cube_Right":
			if (face == 0) {
			transform.Translate(new Vector3 (0.125f * (Time.deltaTime*60), 0, 0));
			} else {
			transform.Translate(new Vector3 (0, 0, 0.125f * (Time.deltaTime*60)));
			}
			break;
		}
		
		//code for android
		int touchCount = Input.touchCount;
		
		if(touchCount > 0)
		{
			for(int i = 0; i < touchCount; i++)
			{
				Touch t = Input.GetTouch(i);
				
				if(t.phase == TouchPhase.Began && cooldown <= 0)
				{
					
					// A touch exactly on the centre line turns neither cube.
					if(t.position.x < Screen.width / 2)
					{
						// Both cubes read the same touches; each clears only its own flag, when it
						// turns.
						faceChange_l = true; //makes sure the cube is switching directions
					}
					if(t.position.x > Screen.width / 2)
					{
						faceChange_r = true; //makes sure the cube is switching directions
					}
				}
			}
			
		}
		
		//if cube_l detects a "click" or specific key
		if (Input.GetButtonDown ("LCube") || faceChange_l) {
			if (name == "Cube_Left") {
				if (cubeL != null && cubeR != null) {
					// Turns after the other cube is destroyed still turn but score nothing.
					score++;
				}
				// faceChange stops the second test from flipping face straight back in the same
				// frame.
				if (face == 0 && faceChange == false) {
					face = 1;
					faceChange = true; //makes sure the cube is switching directions
				}
				if (face == 1 && faceChange == false) {
					face = 0;
					faceChange = true; //makes sure the cube is switching directions
				}
				faceChange_l = false; //makes sure the cube is switching directions
			}
		}
		//if cube_r detects a "click" or specific key
		if (Input.GetButtonDown ("RCube") || faceChange_r) {
			if (name == "Cube_Right") {
				if (cubeL != null && cubeR != null) {
					score++;
				}
				if (face == 0 && faceChange == false) {
					face = 1;
					faceChange = true; //makes sure the cube is switching directions
				}
				if (face == 1 && faceChange == false) {
					face = 0;
					faceChange = true; //makes sure the cube is switching directions
				}
				faceChange_r = false; //makes sure the cube is switching directions
			}
		}
	}
}

using UnityEngine;

public class scr_score : MonoBehaviour {
	public int score;
	
	GameObject cubeR;
	GameObject cubeL;
	
	scr_move cubeR_ref;
	scr_move cubeL_ref;
	// Use this for initialization
	void Start () {
		cubeR = GameObject.FindGameObjectWithTag ("cube_r");
		cubeL = GameObject.FindGameObjectWithTag ("cube_l");
		
		cubeR_ref = cubeR.GetComponent<scr_move> ();
		cubeL_ref = cubeL.GetComponent<scr_move> ();
		
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame from both cubes' counters, so it never drifts from them.
		score = cubeL_ref.score + cubeR_ref.score;
	}
}

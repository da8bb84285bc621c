/*
 * Beeps for each side's key or click while that side's cube exists. A click exactly at the screen
 * midpoint counts for neither side.
 */
using UnityEngine;

public class scr_sound : MonoBehaviour {
	public AudioSource bip;
	GameObject cubeR;
	GameObject cubeL;
	// Use this for initialization
	void Start () {
		cubeR = GameObject.FindGameObjectWithTag ("cube_r");
		cubeL = GameObject.FindGameObjectWithTag ("cube_l");
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("LCube") || (Input.GetMouseButtonDown(0) && Input.mousePosition.x < Screen.width/2)) {
			if (cubeL != null) {
				bip.Play ();
			}
		}
		if (Input.GetButtonDown ("RCube") || (Input.GetMouseButtonDown(0) && Input.mousePosition.x > Screen.width/2)) {
			if (cubeR != null) {
				bip.Play ();
			}
		}
	}
}

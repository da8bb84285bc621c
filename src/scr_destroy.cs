/*
 * Removes a spawned block once both player cubes are over 25 units from its rounded start, or once
 * either cube is gone, or when a spawner touches it. A player cube that touches the block is
 * destroyed instead.
 */
using UnityEngine;

public class scr_destroy : MonoBehaviour {
	GameObject cubeR;
	GameObject cubeL;
	Vector3 pos;
	
	float distR, distL;
	float rise;
	// Use this for initialization
	void Start () {
		cubeR = GameObject.FindGameObjectWithTag ("cube_r");
		cubeL = GameObject.FindGameObjectWithTag ("cube_l");
		
		// Distances are measured from this rounded, raised snapshot rather than from the current
		// position.
		pos = new Vector3 (Mathf.Round(gameObject.transform.position.x), Mathf.Round(gameObject.transform.position.y) + 0.25f, Mathf.Round(gameObject.transform.position.z));
	}
	
	// Update is called once per frame
	void Update () {
		if (rise > 0) {
			rise -= 0.01f;
			transform.Translate(new Vector3(0, 0.01f, 0));
		}
		if (cubeR != null && cubeL != null) {
			distR = Vector3.Distance (pos, new Vector3 (cubeR.gameObject.transform.position.x, cubeR.gameObject.transform.position.y, cubeR.gameObject.transform.position.z));
			distL = Vector3.Distance (pos, new Vector3 (cubeL.gameObject.transform.position.x, cubeL.gameObject.transform.position.y, cubeL.gameObject.transform.position.z));
		}
		// A destroyed cube compares equal to null, so losing one cube clears every block.
		if ((distR > 25 && distL > 25) || (cubeR == null || cubeL == null)) {
			Destroy (gameObject);
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.name == "DestroyCube_l" || other.name == "DestroyCube_r") {
			Destroy (gameObject);
		}
		if (other.name == "Cube_Left" || other.name == "Cube_Right") {
			Destroy (other.gameObject);
		}
	}
}

/*
 * Lays rows of block prefabs from a moving object that turns itself. Each Update counts down
 * frame-rate-scaled timers and moves the object 0.125 units per 60 fps frame along an axis picked
 * by its name and face. Once per unit travelled it fills a row up to 32 units either side of its
 * path and may flip face. Objects with other names only count down.
 */
using UnityEngine;

public class scr_blockCreator : MonoBehaviour {
	/// <summary>
	/// 0 or 1. Together with the name it picks one of four movement axes and spawn offsets.
	/// </summary>
	public int face = 0;
	public GameObject block;
	int i;
	
	float change = 0;
	/// <summary>
	/// Set when a flip happens so the paired check right after it cannot flip straight back.
	/// Cleared at the top of Update.
	/// </summary>
	bool faceChange = false;
	
	//time dependants
	float dtTick, dtRemain;
	float tick = 60;
	/// <summary>
	/// Never reset here, so no turn is rolled during the first 150 frames at 60 fps.
	/// </summary>
	float cooldown = 150;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		faceChange = false;
		//time dependants
		tick -= Time.deltaTime * 60;
		cooldown -= Time.deltaTime * 60;
		// Drops by the same 0.125 the object moves, so it reaches zero once per unit travelled:
		// every 8 frames at 60 fps.
		dtTick -= 0.125f * (Time.deltaTime * 60);
		
		//Spawn Cube
		if (name == "DestroyCube_l") {
			switch(face){
			case 0:
				transform.Translate (new Vector3(0f, 0f, -0.125f * (Time.deltaTime * 60)));
				//time dependants
				if (dtTick <= 0) {
					if (tick <= 0 && cooldown <= 0) {
						// A float in 0..4, so change <= 3 about three times in four and most rolls
						// turn the object.
						change = Random.Range(0f, 4f);
						tick = 45;
						if (change <= 3) {
							if (face == 0 && faceChange == false) {
								face = 1;
								faceChange = true;
							}
							if (face == 1 && faceChange == false) {
								face = 0;
								faceChange = true;
							}
						}
					}
					// The row sits one unit along the axis and sign of motion. CheckSphere skips
					// cells that already hold a collider, so passing over them again adds no
					// duplicates.
					for (i = -32; i <= 32; i++) {
						if (i != transform.position.x) {
							Vector3 pos = new Vector3 (transform.position.x + i, 0.25f, transform.position.z - 1);
							float radius = 0.02f;
							if (Physics.CheckSphere (pos, radius) == false) {
								Instantiate (block, pos, Quaternion.Euler (0, 0, 0)); //creates an object
							}
						}
					}
					//Time Dependants
					dtRemain = dtTick;
					// Carries the overshoot forward: -0.05 becomes 0.95, tying row spacing to
					// distance rather than frame time.
					dtTick = 1 + dtRemain;
				}
				break;
			case 1:
				transform.Translate (new Vector3(-0.125f * (Time.deltaTime * 60), 0f, 0f));
				//time dependants
				if (dtTick <= 0) {
					if (tick <= 0 && cooldown <= 0) {
						change = Random.Range(0f, 4f);
						tick = 45;
						if (change <= 3) {
							if (face == 0 && faceChange == false) {
								face = 1;
								faceChange = true;
							}
							if (face == 1 && faceChange == false) {
								face = 0;
								faceChange = true;
							}
						}
					}
					for (i = -32; i <= 32; i++) {
						if (i != transform.position.z) {
							Vector3 pos = new Vector3 (transform.position.x - 1, 0.25f, transform.position.z + i);
							float radius = 0.02f;
							if (Physics.CheckSphere (pos, radius) == false) {
								Instantiate (block, pos, Quaternion.Euler (0, 0, 0)); //creates an object
							}
						}
					}
					//Time Dependants
					dtRemain = dtTick;
					dtTick = 1 + dtRemain;
				}
				break;
			}
		}
		// Face 0 moves +x and spawns at x + 1. Face 1 moves +z and spawns at z + 1.
		if (name == "DestroyCube_r") {
			switch(face){
			case 0:
				transform.Translate (new Vector3(0.125f * (Time.deltaTime * 60), 0f, 0f));
				//time dependants
				if (dtTick <= 0) {
					if (tick <= 0 && cooldown <= 0) {
						change = Random.Range(0f, 4f);
						tick = 45;
						if (change <= 3) {
							if (face == 0 && faceChange == false) {
								face = 1;
								faceChange = true;
							}
							if (face == 1 && faceChange == false) {
								face = 0;
								faceChange = true;
							}
						}
					}
					for (i = -32; i <= 32; i++) {
						if (i != transform.position.z) {
							Vector3 pos = new Vector3 (transform.position.x + 1, 0.25f, transform.position.z + i);
							float radius = 0.02f;
							if (Physics.CheckSphere (pos, radius) == false) {
								Instantiate (block, pos, Quaternion.Euler (0, 0, 0)); //creates an object
							}
						}
					}
					//Time Dependants
					dtRemain = dtTick;
					dtTick = 1 + dtRemain;
				}
				break;
			case 1:
				transform.Translate (new Vector3(0f, 0f, 0.125f * (Time.deltaTime * 60)));
				//time dependants
				if (dtTick <= 0) {
					if (tick <= 0 && cooldown <= 0) {
						change = Random.Range(0f, 4f);
						// Only this branch uses 54, leaving a longer gap before the next roll.
						tick = 54;
						if (change <= 3) {
							if (face == 0 && faceChange == false) {
								face = 1;
								faceChange = true;
							}
							if (face == 1 && faceChange == false) {
								face = 0;
								faceChange = true;
							}
						}
					}
					for (i = -32; i <= 32; i++) {
						if (i != transform.position.x) {
							Vector3 pos = new Vector3 (transform.position.x + i, 0.25f, transform.position.z + 1);
							float radius = 0.02f;
							if (Physics.CheckSphere (pos, radius) == false) {
								Instantiate (block, pos, Quaternion.Euler (0, 0, 0)); //creates an object
							}
						}
					}
					//Time Dependants
					dtRemain = dtTick;
					dtTick = 1 + dtRemain;
				}
				break;
			}
		}
	}
}

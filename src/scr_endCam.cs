using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class scr_endCam : MonoBehaviour {
	public Material fontMat;
	
	GameObject cubeR;
	GameObject cubeL;
	
	Camera cam;
	int score, highScore = 0;
	GameObject main;
	scr_score score_ref;
	
	Font fnt;
	GUIStyle gs;
	
	
	bool setScore;
	//stop instant button clicks
	int cooldown = 30;
	
	public Texture icon;
	
	public void showAd(){
		//Unity Ads Support
		#if UNITY_ADS
		int currentAdCycle = PlayerPrefs.GetInt("adCycle", 0);
		if(currentAdCycle >= 4)
		{
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
			PlayerPrefs.SetInt("adCycle", 0);
		}
		else
		{
			currentAdCycle++;
			PlayerPrefs.SetInt("adCycle", currentAdCycle);
		}
		#endif
	}
	// Use this for initialization
	void Start () {
		highScore = PlayerPrefs.GetInt ("highscore", 0);
		main = GameObject.FindGameObjectWithTag ("main");
		score_ref = main.GetComponent<scr_score> ();
		cubeR = GameObject.FindGameObjectWithTag ("cube_r");
		cubeL = GameObject.FindGameObjectWithTag ("cube_l");
		fnt = (Font)Resources.Load ("Six", typeof(Font));
		
		gs = new GUIStyle ();
		gs.font = fnt;
		gs.fontSize = 50;
		gs.alignment = TextAnchor.MiddleCenter;
		
		cam = GetComponent<Camera> ();
	}
	
	// Update is called once per frame
	void Update () {
		score = score_ref.score;
		if (score > highScore) {
			highScore = score;
		}
		
		if (cubeR == null || cubeL == null) {
			cam.enabled = true;
		}
		if (cam.enabled) {
			if(!Advertisement.isShowing)
			{
				cooldown--;
			}
			if (setScore == false) {
				showAd();
				PlayerPrefs.SetInt ("highscore", highScore);
				setScore = true;
			}
			if (Input.GetMouseButtonDown (0) && cooldown <= 0) {
				SceneManager.LoadScene ("scene");
			}
		}
	}
	void OnGUI(){
		GUI.DrawTexture(new Rect(Screen.width/2 - 64 * 2, 64, 96, 96), icon);
		Rect sco = new Rect (Screen.width / 2 + 64 * 2, 64, 96, 96);
		GUI.Box (sco, score + " (Highscore: " + highScore + ")", gs); 
	}
}

using UnityEngine;
using UnityEngine.Advertisements;

public class scr_ads : MonoBehaviour {

	public void showAd()
    { 
        //Unity Ads Support
        #if UNITY_ADS
		bool m_showResult = false;
		if (!m_showResult) {
			int currentAdCycle = PlayerPrefs.GetInt("adCycle", 0);
			if(currentAdCycle == 4)
			{
				if (Advertisement.IsReady())
				{
						Advertisement.Show();
					PlayerPrefs.SetInt("adCycle", 0);
					m_showResult = true;
				}
			}
			else
			{
				currentAdCycle++;
				PlayerPrefs.SetInt("adCycle", currentAdCycle);
				m_showResult = true;
			}
		}
        #endif
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}

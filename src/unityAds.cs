using UnityEngine;
using UnityEngine.Advertisements;

public class unityAds : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Kept across scene loads so ads stay available.
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize("YOUR_GAME_ID",false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void adsshow()
    {
        // If the "video" placement is not ready, nothing is shown.
        if(Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
            Debug.Log("ads");
        }  
    }

    void ShowRewardedVideo()
    {

    }

}

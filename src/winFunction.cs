using UnityEngine;
using UnityEngine.SceneManagement;

public class winFunction : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            // 1 tells the gameover scene the player won. It is set before that scene loads.
            PlayerPrefs.SetInt("winState", 1);
            SceneManager.LoadScene("gameover", LoadSceneMode.Single);
        }
    }
}

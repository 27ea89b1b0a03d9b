/*
 * Keeps a single instance that survives scene loads (later duplicates destroy themselves in Awake)
 * and logs a Firebase Analytics "Screen" event with the active scene's name, once in Start and
 * again after each later scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class AnalyticsManager : MonoBehaviour {


    private static AnalyticsManager _instance;

    public static AnalyticsManager Instance
    {
        get { return _instance; }
    }
    
    void Awake() {

        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }
    }
    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(gameObject.transform);
        FirebaseAnalytics.LogEvent ("Screen", "Name", SceneManager.GetActiveScene ().name);



    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnLevelWasLoaded(int level) {

        // Loads of build index 0 are not logged here.
        if (level != 0)
        {
            FirebaseAnalytics.LogEvent("Screen", "Name", SceneManager.GetActiveScene().name);
        }

    }
	
}

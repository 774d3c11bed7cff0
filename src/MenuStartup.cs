using UnityEngine;

public class MenuStartup : MonoBehaviour {
    public GameObject practiceGO;
    public GameObject mainGO;
	
	// Use this for initialization
	void Start () {
        // This puts time back to normal speed in case a previous scene changed timeScale.
        Time.timeScale = 1.0f;
	}

}

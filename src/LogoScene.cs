/*
 * Loads the scene at build index 1 once three seconds have passed since Start.
 */
using UnityEngine;

public class LogoScene : MonoBehaviour
{
	public float startTime;
	void Start () 
	{
		startTime=Time.time;
	}

	void Update () 
	{
		if (startTime+3<Time.time) {
			Application.LoadLevel(1);
		}
	}
}

/*
 * Loads sceneName after seven seconds, and other scripts may change sceneName through the static
 * instance before then. Meanwhile TimeSet reveals an obj entry every 0.6 s.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
	public string sceneName = "GuangGao";
	public GameObject[] obj = new GameObject[7];
	private int Times;
	public static Loading instance;

	IEnumerator Start () 
	{
		StartCoroutine(TimeSet());//计时
		instance = this;
		yield return new WaitForSeconds (7f);
		Application.LoadLevel (sceneName);
	} 
	
	void Update () 
	{

	}

	IEnumerator TimeSet()
	{
		for(; ;)
		{
			yield return new WaitForSeconds(0.6f);
			Times ++;
			// Times starts at 0 and is incremented before use, so entries 1 to 6 are revealed and
			// index 6 repeats after that.
			if(Times > 6)
			{
				Times = 6;
			}
			Debug.Log("Time:" + Times);
			obj[Times].renderer.enabled = true;
			obj[Times].rigidbody2D.isKinematic = false;
		}
	}
}

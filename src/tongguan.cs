/*
 * Deactivates its own GameObject two seconds after Start.
 */
using UnityEngine;

public class tongguan : MonoBehaviour
{
	public float startTime;
	
	void Start () 
	{	
		startTime=Time.time;
	}
	
	
	void Update () 
	{
		if (startTime+2<Time.time) {
			active=false;
		}
	}
}

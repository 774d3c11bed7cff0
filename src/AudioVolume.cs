/*
 * Sets the attached audio source's volume to the saved AudioVolume preference, default 1, times
 * volScalar, at start and, when useUpdate is set, every frame.
 */
using UnityEngine;

public class AudioVolume : MonoBehaviour
{
	public float volScalar = 1.00f;
	public bool useUpdate = true;

	void Start()
	{
		if (audio) 
		{
			float f = PlayerPrefs.GetFloat ("AudioVolume", 1.0f);			
			audio.volume = f * volScalar;
		}
	}
	
	void Update()
	{
		if(audio && useUpdate)
		{
			float f = PlayerPrefs.GetFloat ("AudioVolume", 1.0f);
			audio.volume = f * volScalar;
		}
	}
}

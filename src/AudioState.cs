/*
 * Draws an audio menu with a 0 to 100 volume slider that is loaded from, and saved back to, the
 * "AudioVolume" preference as a 0 to 1 fraction.
 */
using UnityEngine;

public class AudioState : BaseMenuState
{	
	public float musicVolume = 100;
	
	public void Start () {
		float vol = PlayerPrefs.GetFloat("AudioVolume", 1.0f);
		musicVolume = vol * 100;
	}
	
	public override void onGUI ()
	{
		GUI.skin = guiSkin0;
		
		float x = transform.position.x + MenuConstants.OFFSET_X;
		float y = transform.position.y + MenuConstants.OFFSET_Y;
		
		 	
        GUI.Box(GUIHelper.screenRect(x+0.525f, y, 0.40f, 0.45f),"Audio Menu");
		
		musicVolume = GUIHelper.sliderHelper(x+0.575f,y+0.1f, 0.25f, 0.10f, "Volume: ", ref musicVolume, 0, 100);
		// This is saved on every onGUI call, so a slider at 75 stores 0.75.
		float vol = musicVolume * 0.01f;
 		PlayerPrefs.SetFloat("AudioVolume", vol);
	}
}

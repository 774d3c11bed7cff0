/*
 * Pauses the game on Escape or Q by setting timeScale to 0 and showing pausePanel, while OnGUI
 * lets left or A pick option 1 and right or D pick option 0. Enter while paused resumes on option
 * 0 and quits the application on option 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tuicu : MonoBehaviour
{
	public bool boolExit;
	void Start () 
	{
		instance = this;
	}
	public int selectedOption;
	public UITexture optionTexture0;
	public UITexture optionTexture1;
	public static tuicu instance;
	void tc()
	{
		pausePanel.active = false;
	}
	public GameObject pausePanel;
	void LateUpdate () 
	{
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Q)) {
			Time.timeScale = 0;
			boolExit = true;
			pausePanel.active=true;
		}
		if (Time.timeScale == 0) {

			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) || ((Input.inputString.Length > 0) && (Input.inputString.ToCharArray () [0] == "\n"[0]))) {
				if (selectedOption == 0) {
					Time.timeScale = 1;
					// Invoke and WaitForSeconds run on scaled time, so timeScale must be back at 1
					// before they are scheduled, or they would never fire.
					Invoke ("tc", 0.1f);
					StartCoroutine(Exit());
				}
				if (selectedOption == 1) {
					Application.Quit ();
				}
			}
		}
	}

	IEnumerator Exit()
	{
		yield return new WaitForSeconds (1);
		boolExit = false;
	}
	
	void OnGUI()
	{
		if (pausePanel.active) {
			if (Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.LeftArrow)) {
				selectedOption=1;
			}
			if (Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow)) {
				selectedOption=0;
			}
			if (Input.anyKeyDown) {
				optionTexture0.color=new Color(1,1,1,1);
				optionTexture1.color=new Color(1,1,1,1);
				// After any key press, both textures reset to white and then only the selected one
				// is greyed, so grey marks the current choice.
				if(selectedOption==0)
				{
					optionTexture0.color=new Color(0.5f,0.5f,0.5f,1);
				}
				if(selectedOption==1)
				{
					optionTexture1.color=new Color(0.5f,0.5f,0.5f,1);
				}
			}
		}
	}
}

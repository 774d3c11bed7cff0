/*
 * Routes Escape or Q presses between a main panel, three sub-panels and a pause panel. A press on
 * an active sub-panel arms escapeArmed and, after a short Invoke delay, the matching tc method
 * shows the main panel again and hides that sub-panel. Once armed, a press while the main panel is
 * active freezes time and shows the pause panel.
 */
using UnityEngine;

public class EscapeMenu : MonoBehaviour
{
	//游戏退出暂停
	public GameObject mainPanel;
	public GameObject personPanel;
	public GameObject selectPanel1;
	public GameObject selectPanel2;
	public GameObject pausePanel;

	
	public int escapeArmed;	
	public static EscapeMenu instance;	
	void Start () 
	{
		Umeng.Analytics.StartWithAppKeyAndChannelId ("YOUR_UMENG_APP_KEY", "xiaomi");
		// Exposes this component through the static instance for other scripts.
		instance = this;
	}

	void tca()
	{
		mainPanel.active = true;
		personPanel.active = false;
	}

	void tcb()
	{
		mainPanel.active = true;
		selectPanel1.active = false;
	}

	void tcc()
	{
		mainPanel.active = true;
		selectPanel2.active = false;
	}	
	void Update () 
	{

		// escapeArmed is set when a sub-panel is left, so Escape on the main panel pauses from then
		// on, and pausing clears the flag.
		if (mainPanel.active&&escapeArmed==1) {
			if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Q)) {
				Time.timeScale = 0;
				pausePanel.active = true;
				escapeArmed = 0;
			}
		}
		if (personPanel.active) {
			if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Q)) {
				
				escapeArmed=1;
				
				// tca runs 0.1 s later, in a later frame than the key press that scheduled it.
				Invoke ("tca", 0.1f);
			}
		
		}
		if (selectPanel1.active) {
			if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Q)) {

				escapeArmed=1;
			
				// This panel waits 0.5 s before returning to the main panel, unlike the 0.1 s used
				// for the other two.
				Invoke ("tcb", 0.5f);
			}
		}
		if (selectPanel2.active) {
			if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Q)) {

				escapeArmed=1;
			
				Invoke ("tcc", 0.1f);
			}
		}
		
	}
}

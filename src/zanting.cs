/*
 * Pauses the game on Escape or Q and drives a two-option pause panel from the keyboard, where left
 * keys select option 1 and right keys select option 0. Return, joystick button 0 or a typed
 * newline confirms the choice. Option 0 resumes and hides the panel 0.1 s later through guan, and
 * option 1 stores the scene under "zt" and loads scene 20 or 21 depending on "dr".
 */
using UnityEngine;

public class zanting : MonoBehaviour {
	
	public UITexture ResumeOptionTexture;
	public UITexture QuitOptionTexture;
	public GameObject   PausePanel;
	public GameObject StartHintPanel;
	
	public int SelectedOption;
	// Use this for initialization
	void Start () {
		StartHintPanel = GameObject.Find("Texturewz");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void guan()
	{
		// The hint comes back only if "yxks" is 0, and a missing key also reads as 0.
		if(!StartHintPanel.active&&PlayerPrefs.GetInt("yxks")==0)
			{StartHintPanel.active = true;}
		
		PausePanel.active = false;
		
		}
	void OnGUI(){
		if(Input.GetKeyDown(KeyCode.Escape)|| Input.GetKeyDown(KeyCode.Q))
		{
			Time.timeScale = 0;
			if(StartHintPanel.active){
				StartHintPanel.active= false;
			}
			PausePanel.active = true;
		}
	
		if(PausePanel.active ==true){	
			
			if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow)){
				SelectedOption = 1;
				
				}
				if(Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow)){
					SelectedOption=0;
				}
				
			if(Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.JoystickButton0)|| Input.inputString.Length > 0 && Input.inputString.ToCharArray()[0] == "\n"[0])
			{
				if(SelectedOption == 0)
				{
					// The time scale must be 1 before Invoke, because its delay runs on scaled
					// time and would never elapse at 0.
					Time.timeScale =1;
					Invoke("guan",0.1f);	
				}
				if(SelectedOption==1)
				{
					Time.timeScale =1;
					PlayerPrefs.SetInt("zt",Application.loadedLevel);
						if(PlayerPrefs.GetInt ("dr", 0) == 0){
							Application.LoadLevel(20);
						}
					if(PlayerPrefs.GetInt ("dr", 0) == 1){
							Application.LoadLevel(21);
					}
				}
			
			
			}
				if(Input.anyKeyDown)
				{	ResumeOptionTexture.color = new Color(1,1,1,1);
				QuitOptionTexture.color = new Color(1,1,1,1);
					if(SelectedOption ==0){
				ResumeOptionTexture.color = new Color(0.7f,0.7f,0.7f,1);
				
						}
						if(SelectedOption ==1){
					QuitOptionTexture.color = new Color(0.7f,0.7f,0.7f,1);
						
					}
					
				}
			
		
		
		}
		}
	
}

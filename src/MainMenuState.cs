/*
 * Draws the main menu over an optional full-screen background and, when a button is pressed, hands
 * control to another menu object through swapObjects. Both mode buttons set START_UP, record
 * practice or professional mode through Constants, then open the course selection object, while
 * options and credits open their own objects. The quit button is drawn only when useQuitButton is
 * set. Start shows and unlocks the cursor, sets the time scale to 1 and sets m_on.
 */
using UnityEngine;

public class MainMenuState :BaseMenuState{
	
	public Texture backTexture;
	public GameObject optionsGO;
	public GameObject creditsGO;
	public GameObject highscoresGO;
	
	public GameObject courseSelectGO;
	public bool useQuitButton;
	
	public GUIStyle introTextGS;
	public bool displayIntroText;
	
	public string menuMenuSTR = "Main Menu";
	public string professionalModeSTR = "Professional Mode";
	public string practiceModeSTR = "Practice Mode";
	public string optionsSTR = "Options";
	public string creditsSTR = "Credits";
	public string quitSTR = "Quit";
	public string highscoreSTR = "Highscore";
	public string introTextSTR = "GameIntro: Some intro text about the game....some intro text about the game...";
	
	
	 /// <summary>
	 /// This is static, so all instances share it, and both mode buttons below set it to true.
	 /// </summary>
	 public static bool START_UP = false;
	
	void Start()
	{
		Screen.lockCursor = false;
		Screen.showCursor = true;
		// Time.timeScale is global, so a 0 left over from a paused scene would otherwise carry
		// into this menu.
		Time.timeScale = 1;
		if (Application.platform == RuntimePlatform.IPhonePlayer) { 

		}
		m_on = true;
	}
	
	void changeGameObject(GameObject go)
	{
		swapObjects(go);
	}
	
	public override void onGUI()
	{
		float x = transform.position.x + MenuConstants.OFFSET_X;
		float y = transform.position.y + MenuConstants.OFFSET_Y;
		
		GUI.skin = guiSkin0;
		
		if(backTexture)
			GUI.DrawTexture(GUIHelper.screenRect(0,0,1,1), backTexture);
		
		        GUI.Box(GUIHelper.screenRect(x, y, 0.45f, 0.89f),menuMenuSTR);
		
		//text helper
		introTextGS.font = guiSkin0.label.font;
		if(displayIntroText)
        GUI.Label(GUIHelper.screenRect(x,y+0.05f,0.45f,0.625f),introTextSTR,introTextGS);
		
        // Button rows step down by 0.125 in screenRect units from y+0.15, with highscore placed
        // between options and credits and quit last at y+0.775.
        if (GUI.Button(GUIHelper.screenRect(x + 0.05f, y + 0.15f, 0.35f, 0.1f), professionalModeSTR))
        {
        	START_UP = true;
      			Constants.setPracticeMode(false);
           changeGameObject(courseSelectGO);
        }
		
		if (GUI.Button(GUIHelper.screenRect(x+0.05f, y+0.275f, 0.35f, 0.1f),practiceModeSTR))
        {
        	START_UP = true;
      			Constants.setPracticeMode(true);
        	  changeGameObject(courseSelectGO);

        }
        
		if(GUI.Button(GUIHelper.screenRect(x+0.05f, y+0.400f, 0.35f, 0.1f),optionsSTR))
		{
			changeGameObject(optionsGO);
		}
		
		if(GUI.Button(GUIHelper.screenRect(x+0.05f, y+0.65f, 0.35f, 0.1f),creditsSTR))
		{
			changeGameObject(creditsGO);
		}
		
		//highscore button
		if(GUI.Button(GUIHelper.screenRect(x+0.05f, y+0.525f, 0.35f, 0.1f),highscoreSTR))
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer) { 

			}
		}
		
		
		if(useQuitButton)
		if(GUI.Button(GUIHelper.screenRect(x+0.05f, y+0.775f, 0.35f, 0.1f),quitSTR))
		{
			Application.Quit();
		}
	}
	
	
}

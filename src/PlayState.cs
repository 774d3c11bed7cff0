/*
 * A menu state that shows the hole number and a saved score while a hole is being played. Start
 * finds the two UILabels and hides them, then caches the GameScript found through the "Game" tag.
 * While enabled, the class listens to GameManager.onEnterState. The PLAY, WATER_HAZARD and ROLL
 * game states switch MenuStateManager to m_stateID, and every other state is handed to the base
 * class. onGUI shows the labels, can draw the course name, and reads the score from a PlayerPrefs
 * key chosen by the loaded level and the "dr" flag.
 */
using UnityEngine;

public class PlayState : BaseMenuState 
{
	
	private GameScript m_gameScript;
	
	public GUIStyle holeNomGS;
	public GUIStyle ParStyle;
	
    public UILabel guan;
    public UILabel ScoreLabel;
    public int HoleScore;
	
	private string m_state;
	public bool displayCourseName;
	
	public string holeSTR = "Hole: ";
	public void  Start () 
	{
		
		guan = GameObject.Find("guan").GetComponent<UILabel>();
        // The label stays hidden until onGUI first runs and turns it back on.
        guan.gameObject.active = false;
        ScoreLabel = GameObject.Find("qiu").GetComponent<UILabel>();
        ScoreLabel.gameObject.active = false;
		
		GameObject gameScriptGO = GameObject.FindWithTag("Game");
		
		// If no object carries the "Game" tag, m_gameScript stays null, and onGUI reads it without
		// checking.
		if(gameScriptGO)
		{
			m_gameScript = gameScriptGO.GetComponent<GameScript>();
		}
			
		
	}
	
	public override void  OnEnable ()
	{
		// The handler is removed in OnDisable, so a disabled menu gets no state changes.
		GameManager.onEnterState += onEnterState;
		base.OnEnable();
	}
	
	public override void OnDisable ()
	{
		GameManager.onEnterState -= onEnterState;
		base.OnDisable();
	}
	
	public override void onEnterState(string stateID)
	{
		
		
		m_state = stateID;

		// The game state names are compared as strings, since the event delivers state IDs as
		// strings.
		if(stateID.Equals(GameScript.State.PLAY.ToString()) || 
			stateID.Equals(GameScript.State.WATER_HAZARD.ToString()) ||
			stateID.Equals(GameScript.State.ROLL.ToString()))
		{
			Debug.Log("enter Menu State " + m_stateID);
			// The logged and entered value is m_stateID, not the stateID that just arrived.
			MenuStateManager.enterState(m_stateID);
			
		}
		
		else
		{
			base.onEnterState(stateID);
		}
	}
	

    public override void onGUI()
	{
        guan.gameObject.active = true;
        ScoreLabel.gameObject.active = true;


        float posX = transform.position.x;
		float posY = transform.position.y;
		
        GUI.skin = guiSkin0;
		
		int holeNom = m_gameScript.getHoleNomUsingCourse() - 1;
		int par = m_gameScript.getPar();
		int courseNom = m_gameScript.getCourseIndex();
		
		holeNomGS.font = guiSkin0.label.font;
		ParStyle.font = guiSkin0.label.font;

        // The hole shown is the loaded scene index minus one. Scene 3 shows "2", which matches the
        // key suffix read below.
        guan.text = "" + (Application.loadedLevel - 1);

        if(displayCourseName)
		{
			
			// courseNom indexes courseNames directly, so the course index must be inside that
			// array.
			GUI.Label(GUIHelper.screenRect(posX + 0.055f, posY + 0.0125f, 0.30f, 0.10f), m_gameScript.courseNames[courseNom], holeNomGS);
		
        }
		
		int strokes = m_gameScript.getNomStrokes();

        // The hole index starts at scene index 2, so scene 2 is hole 0 and reads key "g1".
        int holeIndex = (Application.loadedLevel - 2);
		// A "dr" value of 0 selects the "g" keys and 1 selects the "dg" keys. Any other value
		// matches neither block, and HoleScore keeps its previous value.
		if(PlayerPrefs.GetInt("dr", 0) == 0)
		{
        // Only indexes 0 to 17 are mapped, to keys 1 to 18. Outside that range HoleScore is left
        // unchanged. Keys missing from PlayerPrefs read as 0.
        switch (holeIndex) {
		case 0:
			HoleScore = PlayerPrefs.GetInt("g1", 0);
			break;
        case 1:
             HoleScore = PlayerPrefs.GetInt("g2", 0);
             break;
         case 2:
             HoleScore = PlayerPrefs.GetInt("g3", 0);
             break;
         case 3:
             HoleScore = PlayerPrefs.GetInt("g4", 0);
             break;
         case 4:
             HoleScore = PlayerPrefs.GetInt("g5", 0);
             break;
         case 5:
             HoleScore = PlayerPrefs.GetInt("g6", 0);
             break;
         case 6:
             HoleScore = PlayerPrefs.GetInt("g7", 0);
             break;
         case 7:
             HoleScore = PlayerPrefs.GetInt("g8", 0);
             break;
         case 8:
             HoleScore = PlayerPrefs.GetInt("g9", 0);
             break;
         case 9:
             HoleScore = PlayerPrefs.GetInt("g10", 0);
             break;
         case 10:
             HoleScore = PlayerPrefs.GetInt("g11", 0);
             break;
         case 11:
             HoleScore = PlayerPrefs.GetInt("g12", 0);
             break;
         case 12:
             HoleScore = PlayerPrefs.GetInt("g13", 0);
             break;
         case 13:
             HoleScore = PlayerPrefs.GetInt("g14", 0);
             break;
         case 14:
             HoleScore = PlayerPrefs.GetInt("g15", 0);
             break;
         case 15:
             HoleScore = PlayerPrefs.GetInt("g16", 0);
             break;
         case 16:
             HoleScore = PlayerPrefs.GetInt("g17", 0);
             break;
         case 17:
             HoleScore = PlayerPrefs.GetInt("g18", 0);
             break;
         }
         }
		if(PlayerPrefs.GetInt("dr", 0) == 1)
		{
        // This block uses the same index-to-key mapping as the "g" keys, with a "dg" prefix.
        switch (holeIndex) {
         case 0:
             HoleScore = PlayerPrefs.GetInt("dg1", 0);
             break;
         case 1:
             HoleScore = PlayerPrefs.GetInt("dg2", 0);
             break;
         case 2:
             HoleScore = PlayerPrefs.GetInt("dg3", 0);
             break;
         case 3:
             HoleScore = PlayerPrefs.GetInt("dg4", 0);
             break;
         case 4:
             HoleScore = PlayerPrefs.GetInt("dg5", 0);
             break;
         case 5:
             HoleScore = PlayerPrefs.GetInt("dg6", 0);
             break;
         case 6:
             HoleScore = PlayerPrefs.GetInt("dg7", 0);
             break;
         case 7:
             HoleScore = PlayerPrefs.GetInt("dg8", 0);
             break;
         case 8:
             HoleScore = PlayerPrefs.GetInt("dg9", 0);
             break;
         case 9:
             HoleScore = PlayerPrefs.GetInt("dg10", 0);
             break;
         case 10:
             HoleScore = PlayerPrefs.GetInt("dg11", 0);
             break;
         case 11:
             HoleScore = PlayerPrefs.GetInt("dg12", 0);
             break;
         case 12:
             HoleScore = PlayerPrefs.GetInt("dg13", 0);
             break;
         case 13:
             HoleScore = PlayerPrefs.GetInt("dg14", 0);
             break;
         case 14:
             HoleScore = PlayerPrefs.GetInt("dg15", 0);
             break;
         case 15:
             HoleScore = PlayerPrefs.GetInt("dg16", 0);
             break;
         case 16:
             HoleScore = PlayerPrefs.GetInt("dg17", 0);
             break;
         case 17:
             HoleScore = PlayerPrefs.GetInt("dg18", 0);
             break;
			}
         }
        // The score is written to the label on every GUI pass, so a change to the saved value
        // shows up straight away.
        ScoreLabel.text = "" + HoleScore;
	}



}

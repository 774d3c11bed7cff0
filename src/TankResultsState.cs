/*
 * Game-over screen for the tank levels. It draws a victory or defeat title and four score lines
 * read from TankGameScript, with buttons to restart, go to the main menu or, when unlocked, load
 * the next level.
 */
using UnityEngine;

public class TankResultsState : BaseMenuState {
	private TankGameScript m_tankGameScript;
	public Rect distanceRect = new Rect(0.05f, 0.05f,0.25f, 0.1f);
	public string defeatSTR = "Defeat!";
	public string victorySTR = "Victory!";
	/// <summary>
	/// Stays at defeat unless an onGameOver event with true arrives while this object is enabled.
	/// </summary>
	private bool m_victory = false;
	public void Start(){
		m_tankGameScript = (TankGameScript)FindObjectOfType (typeof(TankGameScript));
	}
	/// <summary>
	/// Subscribes to onGameOver so the title shows victory or defeat, and unsubscribes in OnDisable.
	/// </summary>
	public override void OnEnable(){
		base.OnEnable ();
		TankGameManager.onGameOver += onGameOver;
	}
	public override void OnDisable(){
		base.OnDisable ();
		TankGameManager.onGameOver -= onGameOver;
	}
	public void onGameOver(bool vic){
		m_victory = vic;
	}
	public override void onGUI ()
	{
		if(m_on){
			handleGUI(transform.position.x, transform.position.y);
		}
	}
	private void handleGUI(float px, float py){
		GUI.skin = guiSkin0;
		string shortStr = defeatSTR;
		if(m_victory){
			shortStr = victorySTR;
		}
		GUI.Box(GUIHelper.screenRect(px+0.30f, py+0.105f, 0.40f, 0.775f), "GAMEOVER\n"+shortStr);
		// Scores are read again on every GUI pass, so they show the script's counters at draw
		// time.
		GUI.Label(GUIHelper.screenRect(px+0.35f, py+0.225f, 0.30f, 0.1f), "Gems Score "+m_tankGameScript.getGemScore());
		GUI.Label(GUIHelper.screenRect(px+0.35f, py+0.275f, 0.30f, 0.1f), "Distance Score "+m_tankGameScript.getDistanceScore());
		GUI.Label(GUIHelper.screenRect(px+0.35f, py+0.325f, 0.30f, 0.1f), "Destruction Score "+m_tankGameScript.getDestructionScore());
		GUI.Label(GUIHelper.screenRect(px+0.35f, py+0.375f, 0.30f, 0.1f), "Gold Bonus: "+m_tankGameScript.getGoldScore());
		
		
		if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.45f, 0.30f, 0.1f), "Restart")){			
			TankGameManager.loadLevel(Application.loadedLevel);		
		}
		if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.6f, 0.30f, 0.1f), "Main Menu")){			
			TankGameManager.loadLevel(0);		
		}
		Debug.Log("maxLevel"+Misc.getMaxLevel());
		// The && short-circuits, so the Next Level button is not even drawn unless the next scene
		// index is unlocked and exists. With maxLevel 2 in scene 1 of 4, it shows.
		if((Misc.getMaxLevel() >= (Application.loadedLevel + 1)) && (Application.loadedLevel+1 < Application.levelCount) && GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.75f, 0.30f, 0.1f), "Next Level")){
			TankGameManager.loadLevel(Application.loadedLevel+1);
		}

	}
}

/*
 * Game-over screen for the warp levels. It shows only the gem and distance scores, read from
 * WarpGameScript on each GUI pass, with buttons that reload the current scene or load scene index
 * 0 through WarpGameManager.
 */
using UnityEngine;

public class WarpResultsState : BaseMenuState {
	private WarpGameScript m_warpGameScript;
	public Rect distanceRect = new Rect(0.05f, 0.05f,0.25f, 0.1f);
	public void Start(){
		m_warpGameScript = (WarpGameScript)FindObjectOfType (typeof(WarpGameScript));
	}
	public override void onGUI ()
	{
		if(m_on){
			handleGUI(transform.position.x, transform.position.y);
		}
	}
	private void handleGUI(float px, float py){
		GUI.skin = guiSkin0;
		// The title carries no victory or defeat text because this state does not listen for the
		// outcome.
		GUI.Box(GUIHelper.screenRect(px+0.30f, py+0.105f, 0.40f, 0.775f), "GAMEOVER ");
		GUI.Label(GUIHelper.screenRect(px+0.35f, py+0.225f, 0.30f, 0.1f), "Gems Score "+m_warpGameScript.getGemScore());
		GUI.Label(GUIHelper.screenRect(px+0.35f, py+0.27f, 0.30f, 0.1f), "Distance Score "+m_warpGameScript.getDistanceScore());
		
		if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.45f, 0.30f, 0.1f), "Restart")){			
			WarpGameManager.loadLevel(Application.loadedLevel);		
		}
		if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.6f, 0.30f, 0.1f), "Main Menu")){			
			WarpGameManager.loadLevel(0);		
		}
	}
}

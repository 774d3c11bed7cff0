/*
 * Pause menu drawn while the state is on: Resume asks WarpGameManager to unpause, Restart reloads
 * the current scene index, and Main Menu loads scene index 0, both through the manager.
 */
using UnityEngine;

public class WarpPauseState : BaseMenuState {
	public Rect distanceRect = new Rect(0.05f, 0.05f,0.25f, 0.1f);
	public override void onGUI ()
	{
		if(m_on){
			GUI.skin = guiSkin0;
			float px = transform.position.x;
			float py = transform.position.y;

			GUI.Box(GUIHelper.screenRect(px+0.30f, py+0.275f, 0.40f, 0.45f), "Paused");
			if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.325f, 0.30f, 0.1f), "Resume")){			
				WarpGameManager.pauseGame(false);		
			}
			if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.45f, 0.30f, 0.1f), "Restart")){			
				WarpGameManager.loadLevel(Application.loadedLevel);		
			}
			if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.575f, 0.30f, 0.1f), "Main Menu")){			
				WarpGameManager.loadLevel(0);		
			}
		}
	}
}

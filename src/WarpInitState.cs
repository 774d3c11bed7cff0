/*
 * Draws a single Start button while the state is on; pressing it asks WarpGameManager to start the
 * game.
 */
using UnityEngine;

public class WarpInitState : BaseMenuState {
	public override void onGUI ()
	{
		if(m_on){
			GUI.skin = guiSkin0;
			float px = transform.position.x;
			float py = transform.position.y;
			
			if(GUI.Button(GUIHelper.screenRect(px+0.35f, py+0.85f, 0.30f, 0.1f), "Start")){			
				WarpGameManager.startGame();		
			}
		}
	}
}

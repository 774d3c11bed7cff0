/*
 * Draws a graphics menu that shows the current quality level index, with plus and minus buttons to
 * step it up or down.
 */
using UnityEngine;

public class GraphicsState : BaseMenuState
{
	public override void onGUI ()
	{
		GUI.skin = guiSkin0;
		
		float x = transform.position.x + MenuConstants.OFFSET_X;
		float y = transform.position.y + MenuConstants.OFFSET_Y;
		
		 GUI.Box(GUIHelper.screenRect(x+0.525f, y, 0.40f, 0.45f),"Graphics Menu");
		
		 GUI.Label(GUIHelper.screenRect(x+0.570f,y+0.1f,0.40f,0.475f),"Graphics Quality: "+QualitySettings.GetQualityLevel());
        // Each press moves one step through the project's quality levels, and the label shows the
        // new index on the next pass.
        if( GUI.Button(GUIHelper.screenRect(x+0.600f,y+0.2f,0.10f,0.10f),"+") ) {
			QualitySettings.IncreaseLevel();
        }
        if( GUI.Button(GUIHelper.screenRect(x+0.75f,y+0.2f,0.10f,0.10f),"-") ) {
			QualitySettings.DecreaseLevel();
        }
	}
	
}

/*
 * Draws the in-play distance readout at distanceRect, offset by this object's position.
 */
using UnityEngine;

public class TankPlayState : BaseMenuState {
	private TankGameScript m_tankGameScript;
	public Rect distanceRect = new Rect(0.05f, 0.05f,0.25f, 0.1f);
	public void Start(){
		m_tankGameScript = (TankGameScript)FindObjectOfType (typeof(TankGameScript));
	}
	public override void onGUI ()
	{
		if(m_on){		
			GUI.skin = guiSkin0;
			// Remaining course on finite levels and runner coordinate on infinite ones; the call
			// also refreshes the distance score.
			int d = (int)m_tankGameScript.getDistance();
			Rect r = this.distanceRect;
			r.x+=transform.position.x;
			r.y+=transform.position.y;
			GUI.Button(GUIHelper.screenRect(r), "Distance: "+d);
		}
	}
}

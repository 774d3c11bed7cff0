/*
 * Draws on-screen IMGUI buttons while the scene's WarpGameScript reports it is playing, and
 * forwards each press to MobileInputManager's static events. On non-mobile platforms the object
 * destroys itself unless useInEditor is set.
 */
using UnityEngine;

public class MobileInput : MonoBehaviour {
	
	public bool useInEditor;
	WarpGameScript m_gameScript;
	public GUISkin guiSkin0;
	public bool useWarpAndRun=true;
	// Use this for initialization
	void Start () {
		m_gameScript=(WarpGameScript)FindObjectOfType(typeof(WarpGameScript));
		
		if(!Misc2.isMobilePlatform() && !useInEditor){
			//If we aren't using mobile input, destroy the game object
			Destroy(gameObject);
		}
	}
	
	
	
	
	
	
	void OnGUI(){
		
		GUI.skin=guiSkin0;
		
		// If no WarpGameScript was found in Start, m_gameScript is null and no buttons are drawn.
		if(m_gameScript && m_gameScript.isPlaying()){
		
			if(GUI.Button(GUIHelper.screenRect(.675f,.05f,.25f,.1f),"Pause")){
				MobileInputManager.pause();
			}
			if(useWarpAndRun){
				if(GUI.Button(GUIHelper.screenRect(.075f,.85f,.25f,.1f),"Jump")){
					MobileInputManager.jump();
				}
		
				if(GUI.Button(GUIHelper.screenRect(.675f,.85f,.25f,.1f),"Warp")){
					MobileInputManager.warp();
				}
			}else{
				// RepeatButton returns true on every GUI pass while held, so move fires repeatedly
				// with -1 or 1 rather than once per tap.
				if(GUI.RepeatButton(GUIHelper.screenRect(.075f,.85f,.25f,.1f),"Left")){
					MobileInputManager.move(-1);
				}
		
				if(GUI.RepeatButton(GUIHelper.screenRect(.675f,.85f,.25f,.1f),"Right")){
					MobileInputManager.move(1);
				}
			}
		}
		
	}
}

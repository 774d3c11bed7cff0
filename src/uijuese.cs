/*
 * Lets one or two players pick a role from four slots with the keyboard. It highlights each
 * player's slot, moves the onep and onep2 markers to it, and on Enter saves the picks as "jue1"
 * and "jue2". Single mode then opens uijuese1, while double mode opens uijuese2, and only if the
 * players chose different slots. The "dr" value is read every frame, so switching mode updates it
 * immediately.
 */
using UnityEngine;

public class uijuese : MonoBehaviour {
	
	/// <summary>
	/// Set only through juese; Update does not read it.
	/// </summary>
	public static int PendingRole=0;
	public int P1Index=0;
	public int P2Index=0;
	public int IsDoubleMode;
	/// <summary>
	/// Cleared at the start of every frame and set again by the display block, so the confirm
	/// checks below only act in a frame where that block ran.
	/// </summary>
	public int ConfirmArmed=0;
	
	public UISprite[] RoleSprites;
	public string[] anjian;
	public string[] anjian2;
	public string[] anjian3;
	public GameObject uijuese1;
	public GameObject uijuese2;
	public GameObject onep;
	public GameObject onep2;
	public GameObject guan;
	// Use this for initialization
	void Start () {
		RoleSprites[0].spriteName=anjian2[0];
		ConfirmArmed=0;
	}

	// Update is called once per frame
	void Update () {
		if(!GameUp.boolGameUp){
		ConfirmArmed=0;
		// Reading "dr" each frame keeps onep2's visibility in step with the current mode.
		IsDoubleMode=PlayerPrefs.GetInt("dr",0);
		if(IsDoubleMode==1){onep2.active=true;}
		if(IsDoubleMode==0){onep2.active=false;}
			// Player 1 uses the arrow keys and wraps over 0 to 3. For example, index 3 followed by
			// Right becomes 0.
			if(Input.GetKeyDown(KeyCode.LeftArrow)){
				P1Index--;
				if(P1Index==-1){P1Index=3;}		}
			if(Input.GetKeyDown(KeyCode.RightArrow)){
				P1Index++;
				if(P1Index==4){P1Index=0;}		}
			// Player 2's A and D keys only count in double mode.
			if(IsDoubleMode==1&&Input.GetKeyDown(KeyCode.A)){
				P2Index--;
				if(P2Index==-1){P2Index=3;}		}
			if(IsDoubleMode==1&&Input.GetKeyDown(KeyCode.D)){
				P2Index++;
				if(P2Index==4){P2Index=0;}		}
			
			
			
				if(!Input.GetKeyDown(KeyCode.Return)||!Input.GetKeyDown(KeyCode.KeypadEnter)||Input.inputString.Length<=0||Input.inputString.ToCharArray()[0]!="\n"[0])
				{   print ("uijese_up dr1");
			ConfirmArmed=1;
		 
			// All four sprites are reset to their idle names before each player's slot gets its
			// highlighted name from anjian2.
			RoleSprites[0].spriteName=anjian[0];
			RoleSprites[1].spriteName=anjian[1];
			RoleSprites[2].spriteName=anjian[2];
			RoleSprites[3].spriteName=anjian[3];
				RoleSprites[P1Index].spriteName=anjian2[P1Index];
					if(IsDoubleMode==1){RoleSprites[P2Index].spriteName=anjian2[P2Index];}
			
			// Markers are spaced a fifth of the screen width apart. For example, index 0 sits at
			// -0.3 times the width and index 3 at +0.3 times the width.
			onep.transform.localPosition=new Vector3((-0.3f+P1Index*0.2f)*Screen.width,onep.transform.localPosition.y,onep.transform.localPosition.z);
			onep2.transform.localPosition=new Vector3((-0.3f+P2Index*0.2f)*Screen.width,onep2.transform.localPosition.y,onep2.transform.localPosition.z);
			}
			// In double mode, Enter does nothing while both players are on the same slot.
			if(IsDoubleMode==1){if(ConfirmArmed==1){if(P2Index!=P1Index){
				if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter)||Input.inputString.Length>0&&Input.inputString.ToCharArray()[0]=="\n"[0])
				{print("uijese_up dr2");
			ConfirmArmed=0;
					uijuese2.active=true;
					PlayerPrefs.SetInt("jue1",P1Index);
					PlayerPrefs.SetInt("jue2",P2Index);
					RoleSprites[P1Index].spriteName=anjian3[P1Index];
						this.active=false;
					}
					
			}}
				}
			// Single mode saves only "jue1" and opens uijuese1 rather than uijuese2.
			if(ConfirmArmed==1){if(IsDoubleMode==0)
					{if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter)||Input.inputString.Length>0&&Input.inputString.ToCharArray()[0]=="\n"[0])
					{print ("uijese_up dr3");
			ConfirmArmed=0;
						PlayerPrefs.SetInt("jue1",P1Index);
						RoleSprites[P1Index].spriteName=anjian3[P1Index];
						uijuese1.active=true;
						this.active=false;
						}}
		}
		}
		}
	void LateUpdate () {
		
	}
	public static void juese(int ci){
		PendingRole=ci;
		}
}

/*
 * Lets the player toggle between two exit options with left and right keys, colours the current
 * option, and on Enter opens ExitPanel and deactivates itself.
 */
using UnityEngine;

public class uiexit : MonoBehaviour {
	public UITexture[] ExitOptionLabels;
	public int OptionIndex=0;
	public GameObject ExitPanel;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.LeftArrow)||Input.GetKeyDown(KeyCode.A)){
				OptionIndex--;
				// Two options wrap in both directions. For example, 0 followed by Left becomes 1,
				// and 1 followed by Right becomes 0.
				if(OptionIndex==-1){OptionIndex=1;}
			}
			if(Input.GetKeyDown(KeyCode.RightArrow)||Input.GetKeyDown(KeyCode.D)){
				OptionIndex++;
				if(OptionIndex==2){OptionIndex=0;}
			}
			if(OptionIndex==0){
				ExitOptionLabels[0].color=Color.green;
						
				}

			if(OptionIndex==1){
				
				ExitOptionLabels[1].color=Color.red;
				}
			



			// This Enter check does not look at OptionIndex, so either option opens ExitPanel.
			if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter)||Input.inputString.Length>0&&Input.inputString.ToCharArray()[0]=="\n"[0])

			{
				ExitPanel.active=true;
				this.active=false;
				}
			// This runs after the colour step in the same frame, so on any keypress frame both
			// labels end up blue. The option colour returns on the next frame.
			if(Input.anyKeyDown){
				
				ExitOptionLabels[0].color=Color.blue;
				ExitOptionLabels[1].color=Color.blue;
				}
				
				}
}

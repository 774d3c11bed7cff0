/*
 * Drives a three-item keyboard menu. Each frame it moves a wrapping selection, highlights the
 * chosen sprite and, on Enter, runs the chosen entry. Entries 0 and 1 write the PlayerPrefs keys
 * "zt" and "dr" before switching to guan; entry 2 shows guany. All input is ignored while the
 * static GameUp.boolGameUp is set, and steering is blocked while objects named "zanting" or
 * "Panelgy" exist.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {
	public UISprite[] yanse;
	public string[] anjian;
	public string[] anjian2;
	public int SelectedIndex=0;
	public  int ConfirmArmed=0;
	public GameObject guan;
	public GameObject guand;
	
	public GameObject guany;
	void kai(){
		
		guany.active=true;}
	
	void xiao(){
		
		guany.active=false;}
	// Use this for initialization
	void Start () {
		yanse[0].spriteName=anjian2[0];	
	}
	// Update is called once per frame
		void Update () {
	if(!GameUp.boolGameUp){
	ConfirmArmed=0;
		// Up or W moves the selection up, wrapping past the top. For example, SelectedIndex 0
		// becomes -1 and then 2.
		if(Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.W)){if(!GameObject.Find("zanting")&&!GameObject.Find("Panelgy")){
		print ("i= uilup_0");
				SelectedIndex--;
				if(SelectedIndex==-1){SelectedIndex=2;}}
			}
			if(Input.GetKeyDown(KeyCode.DownArrow)||Input.GetKeyDown(KeyCode.S)){if(!GameObject.Find("zanting")&&!GameObject.Find("Panelgy")){
		print ("i= uilup_1");
				SelectedIndex++;
				if(SelectedIndex==3){SelectedIndex=0;}}
			}
			ConfirmArmed=0;
			// Every sprite is reset to its idle name first, so only the current index keeps its
			// highlighted name from anjian2.
			yanse[0].spriteName="19";	
	
		
		yanse[1].spriteName="18";	
		yanse[2].spriteName="guany1";
		yanse[SelectedIndex].spriteName=anjian2[SelectedIndex];
		
				// ConfirmArmed is cleared at the start of every frame, so only a key pressed in
				// this same frame, while timeScale is 1, can arm the Enter check below.
				if(Input.anyKeyDown){if(Time.timeScale==1){
			if(!GameObject.Find("zanting")){
			
			ConfirmArmed=1;
					}
				}
				} 
		if(ConfirmArmed==1){
			if(Time.timeScale==1){
				// Enter counts as Return, KeypadEnter, or a typed string whose first character is
				// a newline.
				if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter)||Input.inputString.Length>0&&Input.inputString.ToCharArray()[0]=="\n"[0])
				{ if(!GameObject.Find("zanting")){
					
					if(SelectedIndex==0){
						print ("uilup_0");
							ConfirmArmed=0;
						PlayerPrefs.SetInt("zt",0);
						PlayerPrefs.SetInt("dr",0);
						guan.active=true;
						SelectedIndex=0;
						// Deactivates this menu's own GameObject, so Update stops once a game mode
						// has been chosen.
						this.active=false;
						}
					if(SelectedIndex==1){
		print ("uilup_1");
							ConfirmArmed=0;
						PlayerPrefs.SetInt("zt",0);
						PlayerPrefs.SetInt("dr",1);
						guan.active=true;
						SelectedIndex=0;
						this.active=false;
						}
					if(SelectedIndex==2){
						print ("uilup_2");
							ConfirmArmed=0;Invoke("kai",0.1f);
						}
				
					}
			}
			}
			}
			// While "Panelgy" exists, Enter hides guany 0.1 seconds later through xiao.
			if(GameObject.Find("Panelgy")){
				if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter)||Input.inputString.Length>0&&Input.inputString.ToCharArray()[0]=="\n"[0])
				{ if(!GameObject.Find("zanting")){
		print ("uilup_4");
				Invoke("xiao",0.1f);
						 }}}
			}
		}
	void LateUpdate () {
		
	}
}

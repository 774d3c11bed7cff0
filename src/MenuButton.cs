/*
 * Gives the same menu actions as GameMenu, but by clicks. Buttons 0 and 1 write "zt" and "dr" and
 * swap MainPanel for guan, button 2 shows guany after 0.1 seconds, and button 3 hides it at once.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	public GameObject MainPanel;
	public GameObject guan;
	public GameObject guany;
	public int ButtonIndex=0;
	
	void kai(){
		
		guany.active=true;}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick () {
		if (ButtonIndex == 0) {
			PlayerPrefs.SetInt("zt", 0);
			PlayerPrefs.SetInt("dr", 0);
			guan.active = true;
			MainPanel.active = false;
			}
		if (ButtonIndex == 1) {
			PlayerPrefs.SetInt("zt", 0);
			PlayerPrefs.SetInt("dr", 1);
			guan.active = true;
			MainPanel.active = false;
			}
		if (ButtonIndex == 2) {
			Invoke("kai", 0.1f);
			}
		
		if(ButtonIndex==3){
	
			guany.active=false;
			
			}
		
			
	}
}

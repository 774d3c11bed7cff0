/*
 * On click, stores ChoiceIndex under "jue1" and swaps uijuese1 for uijuese2. Only indexes 0 to 3
 * do anything, and each of them takes the same steps.
 */
using UnityEngine;

public class uianjianren : MonoBehaviour {
public GameObject uijuese1;
	public GameObject uijuese2;
	public GameObject onep;
	public GameObject onep2;
	public int ChoiceIndex=0;
	public int IsDoubleMode=0;
	// Use this for initialization
	void Start () {
	// The "dr" value is read here but is not used by OnClick.
	IsDoubleMode=PlayerPrefs.GetInt("dr",0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick () {
		
		// The new panel is turned on before the old one is turned off.
		if(ChoiceIndex==0){
			uijuese2.active=true;
			PlayerPrefs.SetInt("jue1",ChoiceIndex);
			uijuese1.active=false;
			
			}
		if(ChoiceIndex==1){
			uijuese2.active=true;
			PlayerPrefs.SetInt("jue1",ChoiceIndex);
			uijuese1.active=false;
			}
		if(ChoiceIndex==2){
			uijuese2.active=true;
			PlayerPrefs.SetInt("jue1",ChoiceIndex);
			uijuese1.active=false;
			}
		if(ChoiceIndex==3){
			uijuese2.active=true;
			PlayerPrefs.SetInt("jue1",ChoiceIndex);
			uijuese1.active=false;
			}
	}
}

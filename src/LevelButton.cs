/*
 * Starts a level from a button click, but only if that level is unlocked. Before loading, it shows
 * the stored "dg" value for the level in maxguan and resets "cisu" to 0.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	public int ButtonIndex=0;
	public UILabel maxguan;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick () {
		// "guan" defaults to 1, so on a fresh save only ButtonIndex 0 passes this check. With
		// "guan" at 4, buttons 0 to 3 pass.
		if(PlayerPrefs.GetInt("guan",1)>ButtonIndex){
			// ButtonIndex n shows the key "dg" followed by n+1. For example, button 3 shows "dg4".
			// Indexes above 17 leave the label as it is but still load their level.
			switch(ButtonIndex){
			case 0:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg1",0);
				
		break;
			case 1:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg2",0);
				break;
			case 2:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg3",0);
				break;
			case 3:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg4",0);
				break;
			case 4:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg5",0);
				break;
			case 5:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg6",0);
				break;
			case 6:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg7",0);
				
				break;
			case 7:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg8",0);
				
				break;
			case 8:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg9",0);
				
				break;
			case 9:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg10",0);
				
				break;
			case 10:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg11",0);
				
				break;
			case 11:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg12",0);
				break;
			case 12:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg13",0);
				break;
			case 13:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg14",0);
				break;
			case 14:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg15",0);
				break;
			case 15:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg16",0);
				break;
			case 16:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg17",0);
				break;
			case 17:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg18",0);
				break;
			default:
				break;
			}
			PlayerPrefs.SetInt("cisu",0);
			// Levels sit two scene indexes after their button index. For example, button 3 loads
			// scene 5.
			Application.LoadLevel(ButtonIndex+2);}
	
	}
}

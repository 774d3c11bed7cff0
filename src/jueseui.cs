/*
 * Shows the saved character picks from PlayerPrefs: key "jue1" picks obj's texture and "jue2"
 * picks portrait2's, both indexing characterTextures. When "dr" is 1 the second portrait is shown,
 * and "cisu" chooses which of the two portraits is scaled up to 1.5.
 */
using UnityEngine;

public class jueseui : MonoBehaviour 
{
	public int selectedIndex;
	public UITexture obj;
	public UITexture portrait2;
	public Texture[] characterTextures;
	
	void Start () 
	{
		
		selectedIndex = PlayerPrefs.GetInt("jue1",0);
		obj.mainTexture=characterTextures[selectedIndex];
		
		
		portrait2.mainTexture=characterTextures[PlayerPrefs.GetInt("jue2",0)];
		
		if (PlayerPrefs.GetInt("dr",0) == 1) {
			portrait2.gameObject.active=true;
			if (PlayerPrefs.GetInt("cisu",0) == 0) {
				obj.gameObject.transform.localScale=new Vector3(1.5f,1.5f,1f);
				portrait2.gameObject.transform.localScale=new Vector3(1f,1f,1f);
				
			}
			if (PlayerPrefs.GetInt("cisu",0) == 1) {
				obj.gameObject.transform.localScale=new Vector3(1f,1f,1f);
				portrait2.gameObject.transform.localScale=new Vector3(1.5f,1.5f,1f);
			}
		}
	}
	
	
	void Update () 
	{
		
	}
}

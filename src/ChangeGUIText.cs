/*
 * On start, sets guiText0's font to the FontEx entry chosen for the current screen width, if one
 * fits.
 */
using UnityEngine;

public class ChangeGUIText : MonoBehaviour 
{
	public GUIText 	guiText0;
	public FontEx[] fonts;

	public void Start()
	{
		changeGUISkins (guiText0);
	}

	void changeGUISkins(GUIText gs)
	{
		if (gs) 
		{
			FontEx fontEx = FontEx.getFontEx(fonts);
			if(fontEx != null)
			{
				gs.font = fontEx.font;	
			}
		}
	}
}

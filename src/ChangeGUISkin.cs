/*
 * Picks a font for a GUI skin from FontEx entries by screen width, applies it on the first OnGUI
 * call, then destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class FontEx : System.IComparable<FontEx> 
{
	public Font font;
	public int width;

	//--------------------------------------------------
	public int CompareTo (FontEx other)
	{
		return width.CompareTo (other.width);
	}

	//--------------------------------------------------
	public static FontEx getFontEx (FontEx[] fonts)
	{
		FontEx fontEx = null;
		int screenWidth = Screen.width;
		// Sorts the caller's array in place by ascending width, so the last match is the widest
		// entry not above the screen width; widths 480, 800 and 1024 on a 900-pixel screen give
		// 800, and null if all exceed it.
		System.Array.Sort<FontEx> (fonts);
		for (int index = 0; index < fonts.Length; ++index) 
		{
			int fontWidth = fonts[index].width;
			if (screenWidth >= fontWidth) 
			{
				fontEx = fonts[index];
			}
		}
		return fontEx;
	}
}

public class ChangeGUISkin : MonoBehaviour 
{
	public GUISkin 	guiSkin0;
	public FontEx[] fonts;

	public void OnGUI()
	{
		changeGUISkins (guiSkin0);
		Destroy (gameObject);
	}

	void changeGUISkins(GUISkin gs)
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

/*
 * Draws one upgrade row: a label with current and max level shifted by offset, and a button
 * showing the gold cost, or a disabled MAXED OUT button once the level reaches maxLevel.
 */
using UnityEngine;

[System.Serializable]
public class ShopItem : BaseItem 
{
	public string upgradeName;
	
	//------------------------------------------------------
	public Rect onGUI(Rect r)
	{
		Rect r1 = r;
		r1.y += 0.03125f * 1.5f;
		r1.x += 0.020833334f;
		r1.width = 0.20833333f;
		r1.height = 0.0625f * 1.5f;
		
		GUI.Box(GUIHelper.screenRect (r1), upgradeName + " " + (getCurrentLevel() + offset).ToString() + " / " +  (getMaxLevel() + offset).ToString());
		
		r1.x += 0.22916667f;
		r1.width = 0.125f;
		if(getCurrentLevel() < maxLevel)
		{
			GUI.enabled = true;
			if(GUI.Button(GUIHelper.screenRect(r1), "Cost:" + getGoldCost().ToString()))
			{
				attemptUpgrade();
			}
		}
		else
		{
			GUI.enabled = false;
			GUI.Button(GUIHelper.screenRect(r1), "MAXED OUT");
		}
		
		// Returns the rect moved below this row plus a small gap; GUI.enabled is reset so later
		// controls are not left disabled.
		r1.y += r1.height + 0.0078125f;
		GUI.enabled = true;
		return r1;
	}
}

/*
 * Draws a gold shop menu: a box titled with the shop name and current gold, one row per ShopItem
 * stacked downward, and an optional reset button.
 */
using UnityEngine;

public class GoldShop : BaseMenuState
{	
	public ShopItem[] items;
	public bool saveGoldAfterReset;
	public string resetSTR = "Reset";
	public Rect startRect = new Rect (0.50f, 0.20f, 0.45f, 0.50f);
	public string shopID = "Gold Shop";
	public bool haveResetButton = true;
	
	//--------------------------------------------------
	public override void onGUI ()
	{
		GUI.skin = guiSkin0;
		Rect r = startRect;
		r.x += transform.position.x;
		r.y += transform.position.y;
		GUI.Box (GUIHelper.screenRect(r), shopID + "\nGold:" + Misc.getGold ());
		
		float x0 = r.x;
		r.y += 0.03125f * 1.5f;
		for (int index = 0; index < items.Length; ++index) 
		{
			r.x = x0;
			// Each item returns the rect below its own row, so rows stack; x is restored first
			// because the item shifts it.
			r = items[index].onGUI(r);
		}
		
		//Reset button
		r.y += r.height - 0.0625f * 1.5f;
		r.height = 0.0625f;
		if(haveResetButton && GUI.Button(GUIHelper.screenRect(r), resetSTR))
		{
			int gold = Misc.getGold();
			// Clears every saved preference key; gold is read beforehand so it can be written back
			// when saveGoldAfterReset is set.
			PlayerPrefs.DeleteAll ();
			if(saveGoldAfterReset)
			{
				Misc.setGold(gold);
			}
		}
	}
}

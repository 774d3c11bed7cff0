using UnityEngine;

/// <summary>
/// A shop item whose level is saved in PlayerPrefs under its own key.
/// </summary>
[System.Serializable]
public class BaseItem
{
	public string itemKey = "item";
	public int offset = 0;
	public int maxLevel = 5;
	public int goldCost = 100;

	public int getCurrentLevel()
	{
		return PlayerPrefs.GetInt(itemKey, 0);
	}

	public int getMaxLevel()
	{
		return maxLevel;
	}

	public int getGoldCost()
	{
		return goldCost;
	}

	/// <summary>
	/// Buys the next level when the gold covers its cost and the item is not at maxLevel.
	/// </summary>
	public void attemptUpgrade()
	{
		int gold = Misc.getGold();
		if(getCurrentLevel() < maxLevel && gold >= getGoldCost())
		{
			Misc.setGold(gold - getGoldCost());
			PlayerPrefs.SetInt(itemKey, getCurrentLevel() + 1);
		}
	}
}

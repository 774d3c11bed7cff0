using UnityEngine;

/// <summary>
/// The saved gold and level reached, and the platform check.
/// </summary>
public class Misc
{
	public static int getGold()
	{
		return PlayerPrefs.GetInt("gold", 0);
	}

	public static void setGold(int gold)
	{
		PlayerPrefs.SetInt("gold", gold);
	}

	public static int getMaxLevel()
	{
		return PlayerPrefs.GetInt("maxLevel", 0);
	}

	/// <summary>
	/// The level reached only rises.
	/// </summary>
	public static void setMaxLevel(int level)
	{
		if(level > getMaxLevel())
		{
			PlayerPrefs.SetInt("maxLevel", level);
		}
	}

	public static bool isMobilePlatform()
	{
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}
}

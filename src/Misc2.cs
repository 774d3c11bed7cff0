using UnityEngine;

public class Misc2
{
	public static bool isMobilePlatform()
	{
		return Misc.isMobilePlatform();
	}

	/// <summary>
	/// Spawns the prefab at the position and removes it after ttl seconds; nothing without a prefab.
	/// </summary>
	public static void createAndDestroy(GameObject prefab, Vector3 pos, float ttl)
	{
		if(prefab)
		{
			GameObject go = (GameObject)Object.Instantiate(prefab, pos, Quaternion.identity);
			Object.Destroy(go, ttl);
		}
	}
}

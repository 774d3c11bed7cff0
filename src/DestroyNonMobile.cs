/*
 * Removes its object at start unless running on a mobile platform.
 */
using UnityEngine;

public class DestroyNonMobile : MonoBehaviour
{
	void Start()
	{
		if (!Misc.isMobilePlatform ())
		{
			Destroy(gameObject);
		}
	}
}

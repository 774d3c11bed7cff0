/*
 * Removes its object at start when running on a mobile platform.
 */
using UnityEngine;

public class DestroyIfMobile : MonoBehaviour
{
	void Start()
	{
		if (Misc.isMobilePlatform ())
		{
			Destroy(gameObject);
		}
	}
}

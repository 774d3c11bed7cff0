/*
 * At Awake, instantiates the Android, iOS or generic prefab at its position with no rotation, by
 * running platform; on Android or iOS the generic one is never used.
 */
using UnityEngine;

public class CreatorEx : MonoBehaviour 
{
	public GameObject prefabDroid;
	public GameObject prefabIOS;
	public GameObject prefab;

	//--------------------------------------------------
	public void Awake()
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			if(prefabDroid)
			{
				Instantiate(prefabDroid, transform.position, Quaternion.identity);
			}
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(prefabIOS)
			{
				Instantiate(prefabIOS, transform.position, Quaternion.identity);
			}
		}
		else if(prefab)
		{
			Instantiate(prefab, transform.position, Quaternion.identity);
		}
	}
}

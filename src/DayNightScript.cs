/*
 * Swaps the scene skybox between day and night materials, applying the current state at start and
 * following later changes through DayNightManager's event while enabled.
 */
using UnityEngine;

public class DayNightScript : MonoBehaviour
{
	public Material nightMat;
	public Material dayMat;

	void Start()
	{
		onTimeChange(Constants.isNight ());
	}
	
	//--------------------------
	public void OnEnable()
	{
		DayNightManager.onTimeChange += onTimeChange;
	}
	
	//--------------------------
	public void OnDisable()
	{
		DayNightManager.onTimeChange -= onTimeChange;
	}
	
	//--------------------------
	public void onTimeChange(bool night)
	{
        if (night)
        {
			RenderSettings.skybox = nightMat;
		}
		else
		{
			RenderSettings.skybox = dayMat;
		}
	}
}

/*
 * Records the night state in Constants, then raises a static event so every subscriber reacts to
 * the switch.
 */
using UnityEngine;

public class DayNightManager 
{
	public delegate void OnTimeChange(bool night);
    public static event OnTimeChange onTimeChange;

    public static void timeChange(bool night)
    {
        Constants.setNight(night);
        if (onTimeChange != null)
        {
            onTimeChange(night);
        }
    }
}

/// <summary>
/// The game mode chosen in the main menu and the current sky.
/// </summary>
public class Constants
{
	public static bool PRACTICE_MODE = false;
	private static bool m_night = false;

	public static void setPracticeMode(bool practice)
	{
		PRACTICE_MODE = practice;
	}

	public static bool isNight()
	{
		return m_night;
	}

	public static void setNight(bool night)
	{
		m_night = night;
	}
}

using UnityEngine;

/// <summary>
/// The hole being played, on the object tagged "Game". Holes 1 to 18 are scenes 2 to 19.
/// </summary>
public class GameScript : MonoBehaviour
{
	public enum State { PLAY, ROLL, WATER_HAZARD };
	public string[] courseNames;

	/// <summary>
	/// This hole's strokes, set by the ball.
	/// </summary>
	public int nomStrokes;

	void Start()
	{
		GameManager.enterState(State.PLAY.ToString());
	}

	public int getHoleNomUsingCourse()
	{
		return Application.loadedLevel - 1;
	}

	/// <summary>
	/// Which 18-hole course the hole is in, as an index into courseNames.
	/// </summary>
	public int getCourseIndex()
	{
		return (getHoleNomUsingCourse() - 1) / 18;
	}

	/// <summary>
	/// The par of the scene's ParScript, or ParScript's default of two when there is none.
	/// </summary>
	public int getPar()
	{
		ParScript parScript = (ParScript)FindObjectOfType(typeof(ParScript));
		if(parScript)
		{
			return parScript.par;
		}
		return 2;
	}

	public int getNomStrokes()
	{
		return nomStrokes;
	}
}

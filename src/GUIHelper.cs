using UnityEngine;

/// <summary>
/// Screen rects given as fractions of the screen, and a labelled slider.
/// </summary>
public class GUIHelper
{
	public static Rect screenRect(float x, float y, float w, float h)
	{
		return new Rect(x * Screen.width, y * Screen.height, w * Screen.width, h * Screen.height);
	}

	public static Rect screenRect(Rect r)
	{
		return screenRect(r.x, r.y, r.width, r.height);
	}

	/// <summary>
	/// Draws the label with the value, the slider below it, and returns the new value.
	/// </summary>
	public static float sliderHelper(float x, float y, float w, float h, string label, ref float value, float min, float max)
	{
		GUI.Label(screenRect(x, y, w, h * 0.5f), label + (int)value);
		value = GUI.HorizontalSlider(screenRect(x, y + h * 0.5f, w, h * 0.5f), value, min, max);
		return value;
	}
}

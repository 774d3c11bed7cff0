/*
 * Offsets that the menus add to their position before drawing.
 */
using UnityEngine;

public class MenuConstants{
	
	public static float OFFSET_X = 0.05f;
	public static float OFFSET_Y = 0.10f;
	
}

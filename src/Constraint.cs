/*
 * Each frame, when constraintX is set, clamps the object's world x between xAxis.x as minimum and
 * xAxis.y as maximum.
 */
using UnityEngine;

public class Constraint : MonoBehaviour 
{
	public bool 	constraintX = false;
	public Vector2 	xAxis = new Vector2 (-10, 10);

	void Update()
	{
		Vector3 pos = transform.position;
		if(constraintX)
		{
			pos.x = Mathf.Clamp(pos.x, xAxis.x, xAxis.y);
		}

		transform.position = pos;
	}
}

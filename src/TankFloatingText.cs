/*
 * Sets the inherited ttl, then runs the base init at the object's own position.
 */
using UnityEngine;

public class TankFloatingText : FloatingText
{
	public void init(string str, float ttl0)
	{
		ttl = ttl0;
		init(str, transform.position);
	}
}

/*
 * Forwards damage to the linked Damagable along with this object's position and a false flag.
 */
using UnityEngine;

public class DamagableTrigger : MonoBehaviour
{
	public Damagable damagaable;
	
	//--------------------------
	public void damage(float dmg)
	{
		if(damagaable)
		{
			damagaable.damage(dmg, transform.position, false);
		}
	}
}

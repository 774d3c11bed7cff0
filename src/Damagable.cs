using UnityEngine;

public class Damagable : MonoBehaviour
{
	public float health = 100;

	//--------------------------
	/// <summary>
	/// Takes the damage off the health and removes the object when none is left.
	/// </summary>
	public void damage(float dmg, Vector3 pos, bool ownedByPlayer)
	{
		health -= dmg;
		if(health <= 0)
		{
			Destroy(gameObject);
		}
	}
}

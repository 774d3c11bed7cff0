/*
 * Enemy base whose virtual killSelf destroys the whole GameObject it is on.
 */
using UnityEngine;

public class BaseEnemy : MonoBehaviour
{
	public virtual void killSelf()
	{
		Destroy(gameObject);
	}
}

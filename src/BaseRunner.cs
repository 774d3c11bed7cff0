/*
 * Overridable hooks where heal does nothing and isAlive always returns true by default.
 */
using UnityEngine;

public class BaseRunner : MonoBehaviour
{	
	public virtual void heal (float val)
	{
		//Empty
	}
	
	public virtual bool isAlive ()
	{
		return true;
	}
}

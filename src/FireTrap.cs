/*
 * A collider tagged playerTag entering the trigger raises WarpGameManager's fire-trap event, then
 * runs the overridable handleTrap for the effect.
 */
using UnityEngine;

public class FireTrap : MonoBehaviour {
	public GameObject effectGO;
	public float effectTTL=5;
	
	public string playerTag="Player";
	
	public void OnTriggerEnter(Collider col){
		string t0=col.gameObject.tag;
		if(t0.Equals(playerTag)){
			WarpGameManager.fireTrap();
			handleTrap();
		}
	}
	
	public virtual void handleTrap () {
		Misc2.createAndDestroy(effectGO, transform.position, effectTTL);
	}
}

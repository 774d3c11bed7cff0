/*
 * On contact with a playerTag collider, raises the gem-collect event, then handlePowerupPick
 * spawns a floating "+gemCount" label and the effect and destroys the pickup.
 */
using UnityEngine;

public class Powerup : MonoBehaviour {
	
	public int gemCount=1;
	public GameObject effectGO;
	public FloatingText floatingText;
	public float effectTTL=5;
	
	
	public string playerTag="Player";
	
	public void OnTriggerEnter(Collider col){
		string t0=col.gameObject.tag;
		if(t0.Equals(playerTag)){
			WarpGameManager.gemCollect();
			handlePowerupPick();
		}
	}
	
	public virtual void handlePowerupPick () {
		
		if(floatingText){
			// The label is instantiated at the origin, and init receives the text and the pickup's
			// position; for example, gemCount 3 gives "+3".
			FloatingText ft0=Instantiate(floatingText,Vector3.zero,Quaternion.identity) as FloatingText;
			if(ft0){
				ft0.init("+"+gemCount,transform.position);
			}
		}
		
		Misc2.createAndDestroy(effectGO, transform.position, effectTTL);
		Destroy(gameObject);
	}
}

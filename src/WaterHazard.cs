/*
 * Reports the position of an entering playerTag collider through WarpGameManager.landInWater.
 */
using UnityEngine;

public class WaterHazard : MonoBehaviour {
	public string playerTag="Player";
	public void OnTriggerEnter(Collider col){
		string t0=col.gameObject.tag;
		if(t0.Equals(playerTag)){
			WarpGameManager.landInWater(col.transform.position);
		}
	}
}

/*
 * Subscribes to the game-start event while enabled and, when it fires, adds a Rotator configured
 * with rotationSpeed and rotationVec.
 */
using UnityEngine;

public class RotatorOnStart : MonoBehaviour {

	public float rotationSpeed=155;
	public Vector3 rotationVec=new Vector3(1,1,1);
	
	void OnEnable () {
		WarpGameManager.onGameStart+=onGameStart;
	}
	
	void OnDisable () {
		WarpGameManager.onGameStart-=onGameStart;
	}
	
	void onGameStart(){
		Rotator r0=gameObject.AddComponent<Rotator>();
		if(r0){
			r0.rotationSpeed=rotationSpeed;
			r0.upVec=rotationVec;
		}
	}
	
	
}

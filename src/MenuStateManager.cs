using UnityEngine;

/// <summary>
/// Static hub for the menu states, written like WarpGameManager.
/// </summary>
public class MenuStateManager {
	public delegate void OnEnterState(string stateID);
	public static event OnEnterState onEnterState;

	public static void enterState (string stateID) {
		if(onEnterState!=null){
			onEnterState(stateID);
		}
	}

	/// <summary>
	/// A state's id is the name of its GameObject.
	/// </summary>
	public static void enterStateUsingGameObject (GameObject go) {
		if(go && go.GetComponent<BaseMenuState>()){
			enterState(go.name);
		}
	}
}

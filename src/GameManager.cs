/// <summary>
/// Static hub for the golf game's states: GameScript raises them and PlayState listens.
/// </summary>
public class GameManager {
	public delegate void OnEnterState(string stateID);
	public static event OnEnterState onEnterState;

	public static void enterState (string stateID) {
		if(onEnterState!=null){
			onEnterState(stateID);
		}
	}
}

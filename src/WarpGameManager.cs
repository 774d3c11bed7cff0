/*
 * Static event hub, not a component: gameplay code calls a static method such as gemCollect or
 * hitTrap, and it raises the matching event with the same arguments when anyone is subscribed.
 * Because the events are static, subscribers must remove themselves, as RotatorOnStart does in
 * OnDisable, or they stay referenced across scene loads.
 */
using UnityEngine;

public class WarpGameManager {
	public delegate void OnGameStart();
	public static event OnGameStart onGameStart;
	
	/// <summary>
	/// damagable and ownedByPlayer are passed through untouched, and the handlers decide how dmg
	/// applies.
	/// </summary>
	public delegate void OnRocketHit(bool damagable, bool ownedByPlayer, float dmg);
	public static event OnRocketHit onRocketHit;
	
	public delegate void RunnerInput(float horz, bool fireWeapon);
	public static event RunnerInput onRunnerInput;
	
	public delegate void OnGemCollect();
	public static event OnGemCollect onGemCollect;
	
	public delegate void OnHitTrap(float dmg);
	public static event OnHitTrap onHitTrap;
	
	public delegate void OnGamePause(bool paused);
	public static event OnGamePause onGamePause;
	
	public delegate void OnGameOver(bool vi);
	public static event OnGameOver onGameOver;
	
	public delegate void OnLoadLevel(int level);
	public static event OnLoadLevel onLoadLevel;
	
	public delegate void OnLandInWater(Vector3 vec);
	public static event OnLandInWater onLandInWater;
	
	public delegate void OnHitFireTrap();
	public static event OnHitFireTrap onHitFireTrap;
	
	/// <summary>
	/// Carries the Powerup instance itself, unlike gemCollect, which carries no data; Powerup as
	/// shown raises only gemCollect.
	/// </summary>
	public delegate void OnPowerCollect(Powerup pow);
	public static event OnPowerCollect onPowerCollect;
	
	public delegate void OnHeal(float val);
	public static event OnHeal onHeal;
	
	
	public static void startGame () {
		// The null check skips raising when no handler is attached, since invoking a null event
		// would throw.
		if(onGameStart!=null){
			onGameStart();
		}
	}
	
	public static void rocketHit (bool damagable, bool ownedByPlayer, float dmg) {
		if(onRocketHit!=null){
			onRocketHit(damagable,ownedByPlayer, dmg);
		}
	}
	
	public static void runnerInput (float horz, bool fireWeapon) {
		if(onRunnerInput!=null){
			onRunnerInput(horz,fireWeapon);
		}
	}
	
	public static void gemCollect () {
		if(onGemCollect!=null){
			onGemCollect();
		}
	}
	
	public static void hitTrap (float dmg) {
		if(onHitTrap!=null){
			onHitTrap(dmg);
		}
	}
	
	public static void pauseGame (bool paused) {
		if(onGamePause!=null){
			onGamePause(paused);
		}
	}
	
	public static void gameOver (bool vic) {
		if(onGameOver!=null){
			onGameOver(vic);
		}
	}
	
	public static void loadLevel (int level) {
		if(onLoadLevel!=null){
			onLoadLevel(level);
		}
	}
	
	/// <summary>
	/// Receives the position of the collider that entered the water, as WaterHazard sends it.
	/// </summary>
	public static void landInWater (Vector3 vec) {
		if(onLandInWater!=null){
			onLandInWater(vec);
		}
	}
	
	public static void fireTrap () {
		if(onHitFireTrap!=null){
			onHitFireTrap();
		}
	}

	public static void collectPowerup (Powerup pow) {
		if(onPowerCollect!=null){
			onPowerCollect(pow);
		}
	}

	
	public static void heal (float val) {
		if(onHeal!=null){
			onHeal(val);
		}
	}
	
	
}

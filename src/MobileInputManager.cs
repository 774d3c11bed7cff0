/*
 * Static relay where each method raises its matching static event only when a subscriber exists,
 * so callers such as the on-screen buttons need no reference to listeners.
 */
using UnityEngine;

public class MobileInputManager : MonoBehaviour {
	public delegate void OnMove(float dir);
	public delegate void OnJump();
	public delegate void OnPause();
	public delegate void OnWarp();
	
	public static event OnMove onMove;
	public static event OnJump onJump;
	public static event OnWarp onWarp;
	public static event OnPause onPause;
	
	public static void move(float dir){
		if(onMove!=null){
			onMove(dir);
		}
	}
	
	public static void jump(){
		if(onJump!=null){
			onJump();
		}
	}
	
	public static void warp(){
		if(onWarp!=null){
			onWarp();
		}
	}
	
	public static void pause(){
		if(onPause!=null){
			onPause();
		}
	}
	
}

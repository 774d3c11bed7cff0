/*
 * Runs one level of a runner game that follows a Runner and is driven by WarpGameManager events
 * hooked in OnEnable. Update measures the remaining course along one axis and asks for victory
 * once a finite course is passed. Handlers play sounds, spawn floating text, switch the menu
 * object and set m_state, with no spell handling. At game over the gem, distance and destruction
 * scores become gold saved through Misc, and the getters feed the results menu.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UMGA;
public class WarpGameScript : MonoBehaviour
{
	private bool m_started = false;
	private bool m_gameover = false;
	public enum Axis {AXIS_X, AXIS_Z }
	public Axis axis;

	public GUISkin guiskin0;
	public enum State { INIT, PLAY, PAUSE, VICTORY, DEFEAT};
	private State m_state = State.INIT;	

	private GrayscaleEffect m_grayscaleEffect;

	private GameObject m_runnerGO;

	/// <summary>
	/// Remaining course, rewritten each Update as distance minus the runner's coordinate on the
	/// chosen axis.
	/// </summary>
	public float m_distance = 0;
	public float distance = 500;
	public float distanceScalar = 0.25f;

	public Rect distanceRect;

	public float defeatLightIntensity = 0.25f;
	public float victoryLightIntesnity = 0.75f;

	private int m_gemsCollected;
	private int m_destructionScore;
	public int gemScoreScalar = 10;

	public GameObject floatingTextGO;
	public string startMesssage = "Lemon Squeezy!";
	public string beatTheGame = "Congrats you beat the Game!";
	public string beatTheLevel = "Congrats you beat Level";
	public string onGemCollectMessage = "Gem Collected!";
	public string newLevelUnlocked = "New level unlocked!";

	public AudioClip onGemCollectAC;
	public AudioClip onObjectDieAC;
	public AudioClip onHitObjectAC;
	public AudioClip onStartAC;
	public AudioClip onVictoryAC;
	public AudioClip onDefeatAC;
	public bool isInfinite = false;
	public float onHitVolume = 1.0f;
	public float onDeathVolume = 1.0f;
	private AudioSource m_onHitAS;
	private AudioSource m_onDeathAS;

	public GameObject playGO;
	public GameObject resultsGO;
	public GameObject pauseGO;
	private int m_iDistance = 0;
	public void Start ()
	{
		m_onHitAS = addAudioSource (onHitVolume);
		m_onDeathAS = addAudioSource (onDeathVolume);
		m_grayscaleEffect = (GrayscaleEffect)GameObject.FindObjectOfType (typeof(GrayscaleEffect));
		
		// Found once; with no Runner in the scene m_runnerGO stays null and Update never pauses or
		// declares victory.
		Runner runner = (Runner)FindObjectOfType(typeof(Runner));
		if(runner){
			m_runnerGO = runner.gameObject;
		}
		if(m_grayscaleEffect){
			m_grayscaleEffect.enabled = false;
		}
	}
	/// <summary>
	/// Makes a dedicated GameObject per sound channel, adding an AudioSource and an AudioVolume
	/// that gets vol as its volScalar; the source is returned for PlayOneShot calls.
	/// </summary>
	public AudioSource addAudioSource(float vol){
		GameObject go = new GameObject ();
		AudioSource as0 = null;
		if(go){
			as0 = go.AddComponent<AudioSource>();	

			AudioVolume av = go.AddComponent<AudioVolume>();
			if(av){
				av.volScalar = vol;
			}
		}
		return as0;
	}

	void OnEnable()
	{
		// These static events are the only path by which game flow reaches this script, and
		// OnDisable removes each one.
		WarpGameManager.onGamePause += onGamePause;
		WarpGameManager.onGameStart += onGameStart;
		WarpGameManager.onGameOver += onGameOver;
		WarpGameManager.onRocketHit += onRocketHit;
		WarpGameManager.onGemCollect += onGemCollect;
		WarpGameManager.onLoadLevel += onLoadLevel;
		WarpGameManager.onHitTrap += onHitTrap;
	}

	void OnDisable()
	{
		WarpGameManager.onGamePause -= onGamePause;
		WarpGameManager.onGameStart -= onGameStart;
		WarpGameManager.onGameOver -= onGameOver;
		WarpGameManager.onRocketHit -= onRocketHit;
		WarpGameManager.onGemCollect -= onGemCollect;
		WarpGameManager.onHitTrap -= onHitTrap;		
		WarpGameManager.onLoadLevel -= onLoadLevel;
	}

	public void onLoadLevel(int levelIndex){
		this.loadLevel (levelIndex);
	}
	private void pushText(string str){
		displayText(str, 1.0f);
	}
	
	private void displayText(string str, float ttl){
		if(floatingTextGO){
			// A fresh copy of the prefab is made at the origin for every message; its
			// TankFloatingText receives the text and a lifetime in ttl.
			GameObject go = (GameObject)Instantiate(floatingTextGO, Vector3.zero, Quaternion.identity);
			if(go){
				TankFloatingText fText = go.GetComponent<TankFloatingText>();
				if(fText){
					fText.init(str, ttl);
				}
			}
		}
	}
	void Update ()
	{
		// Called first so m_iDistance follows the runner; onGameOver takes it again once m_distance
		// is set.
		getDistance ();
		if(m_runnerGO){
			float rdist = m_runnerGO.transform.position.z;
			if(axis == Axis.AXIS_X){
				rdist = m_runnerGO.transform.position.x;
			}
			m_distance = distance - rdist;

			// Only the PLAY state reacts to Escape, so pausing cannot happen before the start,
			// during a pause or after game over.
			if (m_state == State.PLAY && Input.GetKeyDown (KeyCode.Escape)) {
				WarpGameManager.pauseGame(true);
			}
			// An infinite run has no finish; m_gameover stops victory being raised again on later frames.
			if(!isInfinite && m_distance < 0 && m_gameover == false){
				WarpGameManager.gameOver(true);
			}
		}
	}
	
	/// <summary>
	/// Asks the manager to unpause before loading, since Time.timeScale is static and is not reset
	/// by loading a scene.
	/// </summary>
	private void loadLevel(int levelIndex){
		WarpGameManager.pauseGame (false);		
		Application.LoadLevel (levelIndex);
	}

	public void addPoints(int points){
		if(m_onDeathAS){
			m_onDeathAS.PlayOneShot(onObjectDieAC);
		}
		m_destructionScore+=points;
	}

	/// <summary>
	/// Banks goldBonus into the saved gold through Misc. Defeat then only plays its clip, while
	/// victory plays its clip, raises the max level to the next index and picks a message.
	/// </summary>
	private void handleAddScore(int goldBonus){
		int totalGold = Misc.getGold() + goldBonus;
		Misc.setGold(totalGold);
		if(m_state == State.DEFEAT){
			if(audio){
				audio.PlayOneShot(onDefeatAC);
			}
		}

		if (m_state == State.VICTORY) {
			if(audio){
				audio.PlayOneShot(onVictoryAC);
			}
			Misc.setMaxLevel(Application.loadedLevel+1);
			// Example with 3 scenes: winning scene 1 shows the level message, while winning scene
			// 2 (3 is not below 3) records BEATGAME instead.
			if(Application.loadedLevel + 1 < Application.levelCount){
				pushText(beatTheLevel+Application.loadedLevel+"!");
			}else{
				pushText(beatTheGame);
				PlayerPrefs.SetInt("BEATGAME", 1);

			}
		}
	}

	public void onGameStart(){
		if(m_onHitAS){
			m_onHitAS.PlayOneShot(onStartAC);
		}	
		pushText (startMesssage);		
		MenuStateManager.enterStateUsingGameObject (playGO);
		m_state = State.PLAY;
		m_started = true;
	}

	public void onGamePause(bool paused){
		// Zero stops time-scaled movement while the pause menu shows; the grayscale effect follows
		// the same flag.
		Time.timeScale = paused?0:1;
		if(paused){
			MenuStateManager.enterStateUsingGameObject(pauseGO);
		}else{
			MenuStateManager.enterStateUsingGameObject(playGO);			
		}
		
		if(m_grayscaleEffect){
			m_grayscaleEffect.enabled = paused;
		}
		m_state = paused?State.PAUSE:State.PLAY;
	}

	/// <summary>
	/// Either a damagable non-player target or any player-owned hit plays the same clip; a
	/// non-damagable hit not owned by the player is silent.
	/// </summary>
	public void onRocketHit(bool damagable, bool ownedByPlayer, float dmg){
		if(damagable && !ownedByPlayer){
			if(m_onHitAS){
				m_onHitAS.PlayOneShot(onHitObjectAC);
			}
		}else if(ownedByPlayer){
			if(m_onHitAS){
				m_onHitAS.PlayOneShot(onHitObjectAC);
			}
		}
	}

	public void onGemCollect(){
		if(audio){
			audio.PlayOneShot(onGemCollectAC);
		}
		pushText (onGemCollectMessage);
		m_gemsCollected++;
	}

	public void onHitTrap(float dmg){

	}

	public bool getGameOver(){
		return m_gameover;
	}

	public void onGameOver(bool vic){
		m_gameover = true;
		if(vic){
			setLightItensity(victoryLightIntesnity);		
			m_state = State.VICTORY;
		}else{
			setLightItensity(defeatLightIntensity);		
			m_state = State.DEFEAT;
		}
		// The state is set first so the right clip plays and only victory unlocks; the score is
		// taken from this frame's distance.
		getDistance ();
		handleAddScore (getGoldScore ());
		MenuStateManager.enterStateUsingGameObject (resultsGO);
		
	}
	
	private void setLightItensity(float val){
		// Only one Light, the first that FindObjectOfType returns, is dimmed or brightened.
		Light light = (Light) GameObject.FindObjectOfType (typeof(Light));
		if(light){
			light.intensity = val;
		}
	}

	public bool getStarted(){
		return m_started;
	}

	public int getGemScore(){
		int gemScore = m_gemsCollected * gemScoreScalar;
		return gemScore;
	}

	public int getDistanceScore(){
		int distanceScore = (int)(m_iDistance * distanceScalar);
		return distanceScore;
	}

	public int getDestructionScore(){
		return m_destructionScore;
	}

	public int getGoldScore(){
		// E.g. 5 gems at 10 give 50, 200 units at 0.25 give 50, and 15 destruction points bring
		// the total to 115.
		int totalScore = getGemScore() + getDistanceScore() + getDestructionScore();
		return totalScore;
	}

	/// <summary>
	/// Finite mode scores how far the runner got, up to the full course length; infinite mode uses
	/// the runner's position for both the value and the score.
	/// </summary>
	public float getDistance(){
		int d = (int)m_distance;
		if(!isInfinite){
			// With distance 500 and m_distance 300 the runner has covered 200, so m_iDistance is
			// 200 and 300 is returned. Once m_distance is negative, the min keeps m_iDistance at
			// 500.
			m_iDistance = (int)Mathf.Min(distance, distance - m_distance);
		}
		if(isInfinite && m_runnerGO){
			d = (int)m_runnerGO.transform.position.z;
			if(axis == Axis.AXIS_X){
				d = (int)m_runnerGO.transform.position.x;
			}
			m_iDistance = d;		
		}
		return d;
	}

	public bool isPlaying(){
		return m_state == State.PLAY;
	}
}

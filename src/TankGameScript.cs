/*
 * Runs one level of a distance-based runner that follows a TankRunner. Update measures the
 * remaining course along one world axis and asks TankGameManager for victory once a finite course
 * is passed. Game flow arrives as static TankGameManager and SpellManager events hooked in
 * OnEnable. Each handler plays sounds, spawns floating text, switches the menu object and sets
 * m_state. At game over, gems, distance and destruction are summed into gold saved through Misc,
 * and the same score getters feed the results menu.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UMGA;
public class TankGameScript : MonoBehaviour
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
	/// Remaining distance to the finish, rewritten each Update as distance minus the runner's
	/// coordinate; e.g. 500 - 120 = 380.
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
		
		TankRunner runner = (TankRunner)FindObjectOfType(typeof(TankRunner));
		if(runner){
			m_runnerGO = runner.gameObject;
		}
		if(m_grayscaleEffect){
			m_grayscaleEffect.enabled = false;
		}
	}
	/// <summary>
	/// Each call makes a new GameObject holding an AudioSource and an AudioVolume whose volScalar
	/// is vol, and returns that source for PlayOneShot calls.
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
		TankGameManager.onGamePause += onGamePause;
		TankGameManager.onGameStart += onGameStart;
		TankGameManager.onGameOver += onGameOver;
		TankGameManager.onRocketHit += onRocketHit;
		TankGameManager.onGemCollect += onGemCollect;
		TankGameManager.onLoadLevel += onLoadLevel;
		TankGameManager.onHitTrap += onHitTrap;
		SpellManager.onSpellStart += onSpellStart;
		SpellManager.onSpellEnd += onSpellEnd;
	}

	void OnDisable()
	{
		// Removes every handler added in OnEnable; otherwise a static event would keep calling
		// this object after it is disabled or destroyed.
		TankGameManager.onGamePause -= onGamePause;
		TankGameManager.onGameStart -= onGameStart;
		TankGameManager.onGameOver -= onGameOver;
		TankGameManager.onRocketHit -= onRocketHit;
		TankGameManager.onGemCollect -= onGemCollect;
		TankGameManager.onHitTrap -= onHitTrap;		
		TankGameManager.onLoadLevel -= onLoadLevel;
		SpellManager.onSpellStart -= onSpellStart;
		SpellManager.onSpellEnd -= onSpellEnd;
	}

	public void onLoadLevel(int levelIndex){
		this.loadLevel (levelIndex);
	}

	/// <summary>
	/// The three checks are independent. val is the heal amount for SPELL_HEAL and is shown
	/// truncated, so 12.7 gives NANO REPAIR + 12. It is the radius for SPELL_NUKE and is not read
	/// for SPELL_BOOST.
	/// </summary>
	private void onSpellStart (Globals.Upgrade upgradeId, int level, float val)
	{
		if(upgradeId == Globals.Upgrade.SPELL_HEAL){
			pushText ("NANO REPAIR + "+((int)val));
			TankGameManager.heal(val);
		}
		if(upgradeId == Globals.Upgrade.SPELL_NUKE){
			pushText ("NUKE!");
			handleNuke(val);
		}
		if(upgradeId == Globals.Upgrade.SPELL_BOOST){
			pushText ("SPLITTER START!");
		}
	}
	
	private void pushText(string str){
		displayText(str, 1.0f);
	}
	
	/// <summary>
	/// Spawns a copy of the floatingTextGO prefab at the origin and passes it the text and its
	/// lifetime; nothing shows if the prefab is unset or has no TankFloatingText.
	/// </summary>
	private void displayText(string str, float ttl){
		if(floatingTextGO){
			GameObject go = (GameObject)Instantiate(floatingTextGO, Vector3.zero, Quaternion.identity);
			if(go){
				TankFloatingText fText = go.GetComponent<TankFloatingText>();
				if(fText){
					fText.init(str, ttl);
				}
			}
		}
	}

	private void onSpellEnd (Globals.Upgrade upgradeId)
	{
		if(upgradeId == Globals.Upgrade.SPELL_BOOST){
			pushText ("SPLITTER END!");
		}
	}

	/// <summary>
	/// Kills every BaseEnemy strictly closer to the runner than nukeRange; an enemy at exactly that
	/// distance survives.
	/// </summary>
	private void handleNuke (float nukeRange)
	{
		BaseEnemy[] enemyList = (BaseEnemy[])FindObjectsOfType (typeof(BaseEnemy));
		for(int i=0; i<enemyList.Length; i++){
			float distance = (enemyList[i].transform.position - m_runnerGO.transform.position).magnitude;
			if(distance < nukeRange){
				enemyList[i].killSelf();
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
			// Goes negative once the runner passes the finish, which triggers victory below unless
			// the run is infinite.
			m_distance = distance - rdist;

			// Escape pauses only from PLAY, so it does nothing before the start, while paused or
			// after the game is over.
			if (m_state == State.PLAY && Input.GetKeyDown (KeyCode.Escape)) {
				TankGameManager.pauseGame(true);
			}
			if(!isInfinite && m_distance < 0 && m_gameover == false){
				TankGameManager.gameOver(true);
			}
		}
	}
	
	/// <summary>
	/// Time.timeScale is static and is not reset by loading a scene, so the manager is asked to
	/// unpause before the load.
	/// </summary>
	private void loadLevel(int levelIndex){
		TankGameManager.pauseGame (false);		
		Application.LoadLevel (levelIndex);
	}

	public void addPoints(int points){
		if(m_onDeathAS){
			m_onDeathAS.PlayOneShot(onObjectDieAC);
		}
		m_destructionScore+=points;
	}

	/// <summary>
	/// Adds goldBonus to the stored gold total, then acts on m_state. Defeat only plays its clip;
	/// victory also unlocks the next level index and shows either the level message or the game
	/// message.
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
			// With levelCount 5, finishing scene 3 shows the level message. Finishing scene 4,
			// where 4 + 1 is not below 5, counts as beating the game and sets BEATGAME.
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
		// A time scale of 0 freezes time-scaled updates while the pause menu is up; 1 restores
		// normal speed.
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
	/// Plays the hit clip for a damagable target not owned by the player, or for any player-owned
	/// hit; other hits stay silent.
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
		// Score is taken after the state is set so handleAddScore plays the right clip and unlocks
		// only on victory, and from this frame's distance.
		getDistance ();
		handleAddScore (getGoldScore ());
		MenuStateManager.enterStateUsingGameObject (resultsGO);
		
	}
	
	private void setLightItensity(float val){
		// Only the first Light found is changed; other lights in the scene keep their intensity.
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
		// Worked total: 3 gems at 10 give 30, and 120 units of progress at 0.25 give 30. Adding 40
		// destruction points gives 100 gold.
		int totalScore = getGemScore() + getDistanceScore() + getDestructionScore();
		return totalScore;
	}

	/// <summary>
	/// In finite mode m_iDistance is how far the runner got, up to the full course length, while
	/// the value returned is what is left.
	/// </summary>
	public float getDistance(){
		int d = (int)m_distance;
		if(!isInfinite){
			// Finite example with distance 500: a runner at 120 gives m_distance 380, m_iDistance
			// = min(500, 120) = 120, and 380 is returned. Past the finish at 510, m_iDistance caps
			// at 500 and -10 is returned.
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

/*
 * Shows the end-of-hole result panel and keeps a per-hole best stroke count in PlayerPrefs. Start
 * works out the hole index from the loaded scene, reads the mode from "dr", and loads the stored
 * best for that hole from the "g" keys in mode 0 or the "dg" keys in mode 1. It also finds the
 * GameScript on the object tagged "Game". Each Update reads the current strokes from that
 * GameScript, lowers the best when it is beaten and writes it back. It then fills the labels and
 * result texture, in mode 1 by comparing the two saved scores and otherwise from the best and
 * current strokes.
 */
using UnityEngine;
using UMGameAnalyticsLibForAndroid;


	public class uiwin : MonoBehaviour {
	public UILabel PlayerScoreLabel;//杆数
	public UILabel BestScoreLabel;//球数
	public UILabel TiePlayerScoreLabel;//对战杆数
	public UILabel TieOpponentScoreLabel;//球数
	/// <summary>
	/// Start sets this to the loaded scene index minus 2, and only 0 through 17 match a stored key,
	/// so any other value neither loads nor saves a best.
	/// </summary>
	public  int LevelIndex;
	/// <summary>
	/// This is the fewest strokes for this hole and mode, and 0 means no record yet.
	/// </summary>
	public int	BestStrokes;
	
	public int GameMode	;//	单人模式0 对战	1
	public int WinTextureIndex;	
	public  int	SavedStrokes;//分数1
	public int	OpponentTextureIndex;
	public int	OpponentSavedStrokes;//分数2
	
	/// <summary>
	/// ResultTextures is indexed by the stored "jue1" or "jue2" value, so it must be long enough
	/// for any value those keys hold.
	/// </summary>
	public UITexture ResultTexture;
	public Texture[] ResultTextures;
	public GameObject win;
	public GameObject TiePanel;
	public GameScript m_gameScript;
	// Use this for initialization
	void Start () {
		// For example, scene 5 gives LevelIndex 3, which reads "g4" in mode 0 or "dg4" in mode 1.
		LevelIndex = Application.loadedLevel-2;
		GameMode = PlayerPrefs.GetInt("dr",0);
		WinTextureIndex = PlayerPrefs.GetInt("jue1",0);
		
		// A mode other than 0 or 1 skips both lookups, leaving BestStrokes at its serialized
		// value.
		if (GameMode == 0) { //单人模式
			// A key missing from PlayerPrefs yields 0, the same as no best recorded.
			switch (LevelIndex) 
				{	case 0:
						BestStrokes = PlayerPrefs.GetInt("g1",0); 
						break;
					case 1:
						BestStrokes = PlayerPrefs.GetInt("g2",0); 
						break;
					case 2:
						BestStrokes = PlayerPrefs.GetInt("g3",0); 
						break;
					case 3:
						BestStrokes = PlayerPrefs.GetInt("g4",0); 
						break;
					case 4:
						BestStrokes = PlayerPrefs.GetInt("g5",0); 
						break;
					case 5:
						BestStrokes = PlayerPrefs.GetInt("g6",0); 
						break;
					case 6:
						BestStrokes = PlayerPrefs.GetInt("g7",0); 
						break;
					case 7:
						BestStrokes = PlayerPrefs.GetInt("g8",0); 
						break;
					case 8:
						BestStrokes = PlayerPrefs.GetInt("g9",0); 
						break;		
					case 9:
						BestStrokes = PlayerPrefs.GetInt("g10",0); 
						break;
					case 10:
						BestStrokes = PlayerPrefs.GetInt("g11",0); 
						break;
					case 11:
						BestStrokes = PlayerPrefs.GetInt("g12",0); 
						break;
					case 12:
						BestStrokes = PlayerPrefs.GetInt("g13",0); 
						break;
					case 13:
						BestStrokes = PlayerPrefs.GetInt("g14",0); 
						break;
					case 14:
						BestStrokes = PlayerPrefs.GetInt("g15",0); 
						break;
					case 15:
						BestStrokes = PlayerPrefs.GetInt("g16",0); 
						break;
					case 16:
						BestStrokes = PlayerPrefs.GetInt("g17",0); 
						break;
					case 17:
						BestStrokes = PlayerPrefs.GetInt("g18",0); 
						break;
					
					
				}	
		}
		if (GameMode == 1) {
			switch (LevelIndex) 
			{	case 0:
					BestStrokes = PlayerPrefs.GetInt("dg1",0); 
					break;
				case 1:
					BestStrokes = PlayerPrefs.GetInt("dg2",0); 
					break;
				case 2:
					BestStrokes = PlayerPrefs.GetInt("dg3",0); 
					break;
				case 3:
					BestStrokes = PlayerPrefs.GetInt("dg4",0); 
					break;
				case 4:
					BestStrokes = PlayerPrefs.GetInt("dg5",0); 
					break;
				case 5:
					BestStrokes = PlayerPrefs.GetInt("dg6",0); 
					break;
				case 6:
					BestStrokes = PlayerPrefs.GetInt("dg7",0); 
					break;
				case 7:
					BestStrokes = PlayerPrefs.GetInt("dg8",0); 
					break;
				case 8:
					BestStrokes = PlayerPrefs.GetInt("dg9",0); 
					break;		
				case 9:
					BestStrokes = PlayerPrefs.GetInt("dg10",0); 
					break;
				case 10:
					BestStrokes = PlayerPrefs.GetInt("dg11",0); 
					break;
				case 11:
					BestStrokes = PlayerPrefs.GetInt("dg12",0); 
					break;
				case 12:
					BestStrokes = PlayerPrefs.GetInt("dg13",0); 
					break;
				case 13:
					BestStrokes = PlayerPrefs.GetInt("dg14",0); 
					break;
				case 14:
					BestStrokes = PlayerPrefs.GetInt("dg15",0); 
					break;
				case 15:
					BestStrokes = PlayerPrefs.GetInt("dg16",0); 
					break;
				case 16:
					BestStrokes = PlayerPrefs.GetInt("dg17",0); 
					break;
				case 17:
					BestStrokes = PlayerPrefs.GetInt("dg18",0); 
					break;
				
				
			}	
		}
		
		#region 抓取必要的游戏对象和他们附带的组件
			// Update calls m_gameScript every frame without a check, so it needs either a
			// Game-tagged object with a GameScript or an Inspector assignment.
			GameObject game = GameObject.FindWithTag("Game");
			if (game)
			{
				m_gameScript = game.GetComponent<GameScript>();
			}
		#endregion
	}	
	
	// Update is called once per frame
	void Update () {
		// Strokes and saved scores are re-read every frame, so the panel follows any change made
		// while it is shown.
		int	strokes = m_gameScript.getNomStrokes();
		int par = m_gameScript.getPar();
		SavedStrokes = PlayerPrefs.GetInt("de1f",0);
		// When "cisu" is not 1, OpponentSavedStrokes keeps its previous value.
		if (PlayerPrefs.GetInt ("cisu", 0) == 1) {
					OpponentSavedStrokes = PlayerPrefs.GetInt("de2f",0);
		}
		OpponentTextureIndex	=PlayerPrefs.GetInt("jue2",0);//对战模式
		//判断游戏胜利赋值
		if(strokes<BestStrokes||BestStrokes==0){
			BestStrokes = strokes;
		}
		// In mode 1 a nonzero saved score below the best also becomes the best, so a best of 6
		// with "de1f" at 4 becomes 4.
		if(SavedStrokes<BestStrokes&&SavedStrokes!=0&&GameMode==1){
			BestStrokes = SavedStrokes;
		}

		
		//保存每关杆数
		if( GameMode == 0){
			switch (LevelIndex) 
			{	case 0:
					PlayerPrefs.SetInt("g1",BestStrokes);	
					break;
				case 1:
					PlayerPrefs.SetInt("g2",BestStrokes);
					break;
				case 2:
					PlayerPrefs.SetInt("g3",BestStrokes);
					break;
				case 3:
					PlayerPrefs.SetInt("g4",BestStrokes);
					break;
				case 4:
					PlayerPrefs.SetInt("g5",BestStrokes);
					break;
				case 5:
					PlayerPrefs.SetInt("g6",BestStrokes);
					break;
				case 6:
					PlayerPrefs.SetInt("g7",BestStrokes);
					break;
				case 7:
					PlayerPrefs.SetInt("g8",BestStrokes);
					break;
				case 8:
					PlayerPrefs.SetInt("g9",BestStrokes);
					break;		
				case 9:
					PlayerPrefs.SetInt("g10",BestStrokes);
					break;
				case 10:
					PlayerPrefs.SetInt("g11",BestStrokes);
					break;
				case 11:
					PlayerPrefs.SetInt("g12",BestStrokes);	
					break;
				case 12:
					PlayerPrefs.SetInt("g13",BestStrokes);
					break;
				case 13:
					PlayerPrefs.SetInt("g14",BestStrokes);
					break;
				case 14:
					PlayerPrefs.SetInt("g15",BestStrokes);
					break;
				case 15:
					PlayerPrefs.SetInt("g16",BestStrokes);
					break;
				case 16:
					PlayerPrefs.SetInt("g17",BestStrokes);
					break;
				case 17:
					PlayerPrefs.SetInt("g18",BestStrokes);
					break;
					
				
			}	
		}
		
			if (GameMode == 1) {//保存每关杆数
			switch (LevelIndex) 
			{	case 0:
					PlayerPrefs.SetInt("dg1",BestStrokes);
					break;
				case 1:
					PlayerPrefs.SetInt("dg2",BestStrokes);
					break;
				case 2:
					PlayerPrefs.SetInt("dg3",BestStrokes);
					break;
				case 3:
					PlayerPrefs.SetInt("dg4",BestStrokes);
					break;
				case 4:
					PlayerPrefs.SetInt("dg5",BestStrokes);
					break;
				case 5:
					PlayerPrefs.SetInt("dg6",BestStrokes);
					break;
				case 6:
					PlayerPrefs.SetInt("dg7",BestStrokes);
					break;
				case 7:
					PlayerPrefs.SetInt("dg8",BestStrokes);
					break;
				case 8:
					PlayerPrefs.SetInt("dg9",BestStrokes);
					break;		
				case 9:
					PlayerPrefs.SetInt("dg10",BestStrokes);
					break;
				case 10:
					PlayerPrefs.SetInt("dg11",BestStrokes);
					break;
				case 11:
					PlayerPrefs.SetInt("dg12",BestStrokes);	
					break;
				case 12:
					PlayerPrefs.SetInt("dg13",BestStrokes);
					break;
				case 13:
					PlayerPrefs.SetInt("dg14",BestStrokes);
					break;
				case 14:
					PlayerPrefs.SetInt("dg15",BestStrokes);
					break;
				case 15:
					PlayerPrefs.SetInt("dg16",BestStrokes);
					break;
				case 16:
					PlayerPrefs.SetInt("dg17",BestStrokes);
					break;
				case 17:
					PlayerPrefs.SetInt("dg18",BestStrokes);
					break;
				
				
			}	
		}
		

	
		
		//对战的胜利判定
		if(PlayerPrefs.GetInt("dr",0)==1){
			if(PlayerPrefs.GetInt ("cisu", 0) == 1){
				// The lower saved score wins: "de1f" 3 against "de2f" 5 opens the win panel with
				// the "jue1" texture, the reverse case uses the "jue2" texture, and equal scores
				// open TiePanel instead.
				if(SavedStrokes<OpponentSavedStrokes){
					win.active= true;
					ResultTexture.mainTexture = ResultTextures[WinTextureIndex];
					PlayerScoreLabel.text = ""+BestStrokes;
					BestScoreLabel.text = ""+SavedStrokes;
				}
				if(SavedStrokes>OpponentSavedStrokes){
					win.active= true;
					ResultTexture.mainTexture = ResultTextures[PlayerPrefs.GetInt("jue2",0)];
					PlayerScoreLabel.text =""+BestStrokes;
					BestScoreLabel.text = ""+OpponentSavedStrokes;
				}
				if(SavedStrokes==OpponentSavedStrokes){
					TiePanel.active= true;
					TiePlayerScoreLabel.text =  ""+BestStrokes;
					TieOpponentScoreLabel.text = ""+OpponentSavedStrokes;
				}
			}
		}
		else{
			// Outside mode 1 the win panel opens every frame, showing best and current strokes
			// with the "jue1" texture.
			win.active= true;
			PlayerScoreLabel.text = ""+BestStrokes;
			BestScoreLabel.text = ""+strokes;
			ResultTexture.mainTexture = ResultTextures[WinTextureIndex];
		}
	
	}
}

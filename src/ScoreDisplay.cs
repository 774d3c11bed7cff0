/*
 * Shows the stroke count from the "Game"-tagged GameScript every frame. When "dr" and "cisu" are
 * both 1, label 1 instead shows the stored "de1f" value and label 2 shows the current strokes.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour {

	public UILabel Player1ScoreLabel;
	public UILabel Player2ScoreLabel;
public GameScript m_gameScript;
	// Use this for initialization
	void Start () {
		GameObject g = GameObject.FindWithTag("Game");
		// If no object carries the "Game" tag, m_gameScript keeps whatever the inspector assigned.
		if(g)
			m_gameScript = g.GetComponent<GameScript>();
	}
	
	// Update is called once per frame
	void Update () {
	int strokes=m_gameScript.getNomStrokes();
		// Any "dr" value other than 0 or 1 leaves both labels unchanged.
		if(PlayerPrefs.GetInt("dr",0)==0){
		Player1ScoreLabel.text=""+strokes;
		}
	
		if(PlayerPrefs.GetInt("dr",0)==1&&PlayerPrefs.GetInt("cisu",0)==0){
			Player1ScoreLabel.text=""+strokes;
		}
		if(PlayerPrefs.GetInt("dr",0)==1&&PlayerPrefs.GetInt("cisu",0)==1){
			Player1ScoreLabel.text=""+PlayerPrefs.GetInt("de1f",0);
			Player2ScoreLabel.text=""+strokes;
		}
	
	}
}

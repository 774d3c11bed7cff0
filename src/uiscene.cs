/*
 * Shows a grid of up to 18 stage icons, of which only the first sec are unlocked. It enlarges the
 * current icon, shows that stage's stored best score, and loads the stage on Enter. Start reads
 * the unlocked count for the current "dr" mode, shows the win object once when all stages are
 * cleared, and picks the starting icon from "zt". Update moves the cursor in rows of nine, and any
 * key redraws the icons. Scene indexes are the stage number plus two, as in LevelButton.
 */
using UnityEngine;

public class uiscene : MonoBehaviour {
	public UITexture[] yanse;
	public int CurrentStage=0;
	public int sec;
	public int ConfirmArmedUnused=0;
	public int InputActive=0;
	public int ClearedDoubleFlag=0;
	public UILabel maxguan;
	public GameObject guan;
	public GameObject uijuese1;
	
	public GameObject win;
	public Texture[] anjian;
	public Texture[] anjian2;
	// Use this for initialization
	void Start () {InputActive=0;
		ClearedDoubleFlag=PlayerPrefs.GetInt("tongguan2",1);
		// Single and double mode keep separate unlock counts, under "guan" and "guandr". Both
		// default to 1.
		if(PlayerPrefs.GetInt("dr",0)==1){sec=PlayerPrefs.GetInt("guandr",1);}
		if(PlayerPrefs.GetInt("dr",0)==0){sec=PlayerPrefs.GetInt("guan",1);}
		// A count of 19 means every stage is cleared. Each mode's "tongguan" flag starts at 1 and
		// is set to 0 here, so win appears only once per mode. sec is then capped at 18 to match
		// the number of icons.
		if(sec==19){

			if(PlayerPrefs.GetInt("tongguan1",1)==1
				&&PlayerPrefs.GetInt("dr",0)==0)
				{
				win.active=true;
				PlayerPrefs.SetInt("tongguan1",0);
				}
			if(PlayerPrefs.GetInt("tongguan2",1)==1
				&&PlayerPrefs.GetInt("dr",0)==1)
				{
				win.active=true;
				PlayerPrefs.SetInt("tongguan2",0);
				}
			sec=18;
			
			}
		// For example, a "zt" value of 5 puts the cursor on stage 3, and 20 puts it on stage 17. A
		// value of 0 or less starts at stage 0.
		if( PlayerPrefs.GetInt("zt",0)>0){
			if( PlayerPrefs.GetInt("zt",0)==20){CurrentStage=17;}else{
				
				CurrentStage= PlayerPrefs.GetInt("zt",0)-2;}
			}
		else{CurrentStage=0;}
		// yanse needs at least sec entries. Only unlocked icons are turned white.
		for(int j=0;j<sec;j++){
			yanse[j].color=Color.white;
		
		}
	}
	// Update is called once per frame
	
	void Update () {
		yanse[CurrentStage].gameObject.transform.localScale=new Vector3(1.3f,1.3f,1.0f);

		// The score key is "g" in single mode and "dg" in double mode, followed by the stage
		// number plus one. For example, stage 4 in double mode shows "dg5".
		if(PlayerPrefs.GetInt("dr",0)==0){
		switch (CurrentStage){
			case 0:maxguan.text=string.Empty+PlayerPrefs.GetInt("g1",0);
				break;
			case 1:maxguan.text=string.Empty+PlayerPrefs.GetInt("g2",0);
				break;
				case 2:maxguan.text=string.Empty+PlayerPrefs.GetInt("g3",0);
				break;
				case 3:maxguan.text=string.Empty+PlayerPrefs.GetInt("g4",0);
				break;
				case 4:maxguan.text=string.Empty+PlayerPrefs.GetInt("g5",0);
				break;
				case 5:maxguan.text=string.Empty+PlayerPrefs.GetInt("g6",0);
				break;
				case 6:maxguan.text=string.Empty+PlayerPrefs.GetInt("g7",0);
				break;
				case 7:maxguan.text=string.Empty+PlayerPrefs.GetInt("g8",0);
				break;
				case 8:maxguan.text=string.Empty+PlayerPrefs.GetInt("g9",0);
				break;
				case 9:maxguan.text=string.Empty+PlayerPrefs.GetInt("g10",0);
				break;
				case 10:maxguan.text=string.Empty+PlayerPrefs.GetInt("g11",0);
				break;
				case 11:maxguan.text=string.Empty+PlayerPrefs.GetInt("g12",0);
				break;
				case 12:maxguan.text=string.Empty+PlayerPrefs.GetInt("g13",0);
				break;
				case 13:maxguan.text=string.Empty+PlayerPrefs.GetInt("g14",0);
				break;
				case 14:maxguan.text=string.Empty+PlayerPrefs.GetInt("g15",0);
				break;
				case 15:maxguan.text=string.Empty+PlayerPrefs.GetInt("g16",0);
				break;
				case 16:maxguan.text=string.Empty+PlayerPrefs.GetInt("g17",0);
				break;
				case 17:maxguan.text=string.Empty+PlayerPrefs.GetInt("g18",0);
				break;
				default:
				break;
				}
				}
		if(PlayerPrefs.GetInt("dr",0)==1){
			switch (CurrentStage){
			case 0:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg1",0);
				break;
			case 1:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg2",0);
				break;
				case 2:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg3",0);
				break;
				case 3:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg4",0);
				break;
				case 4:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg5",0);
				break;
				case 5:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg6",0);
				break;
				case 6:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg7",0);
				break;
				case 7:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg8",0);
				break;
				case 8:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg9",0);
				break;
				case 9:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg10",0);
				break;
				case 10:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg11",0);
				break;
				case 11:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg12",0);
				break;
				case 12:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg13",0);
				break;
				case 13:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg14",0);
				break;
				case 14:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg15",0);
				break;
				case 15:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg16",0);
				break;
				case 16:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg17",0);
				break;
				case 17:maxguan.text=string.Empty+PlayerPrefs.GetInt("dg18",0);
				break;
				default:
				break;
				}
				}
			
	// Moving only happens while the cursor is inside the unlocked range. Left from stage 0 wraps
	// to sec-1.
	if(Input.GetKeyDown(KeyCode.LeftArrow)
			||Input.GetKeyDown(KeyCode.A)){
			if(CurrentStage<sec){
			if(CurrentStage==17){CurrentStage=sec-2;}
				else{CurrentStage--;}
				if(CurrentStage<=-1){CurrentStage=sec-1;}
				
			}}
				if(Input.GetKeyDown(KeyCode.RightArrow)||Input.GetKeyDown(KeyCode.D)){
			if(CurrentStage<sec){
				CurrentStage++;
				// Right past the last unlocked stage wraps to 0. For example, with sec 5, stage 4
				// becomes 0.
				if(CurrentStage>=sec){CurrentStage=0;}
			}}
				if(Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.W)){
			if(CurrentStage<sec){
				// Up moves back one row of nine. If that would go below 0, the move is undone and
				// the cursor stays where it was.
				CurrentStage-=9;
				if(CurrentStage<0){
					CurrentStage=CurrentStage+9;}}
			}
				if(Input.GetKeyDown(KeyCode.DownArrow)||Input.GetKeyDown(KeyCode.S)){
			if(CurrentStage<sec){
				// Down moves forward nine only if that stays inside the unlocked range or the
				// cursor is already past 9. Any result above 17 is clamped to sec-1. For example,
				// with sec 18, stage 12 goes to 21 and is clamped to 17. With sec 12, stage 10
				// goes to 19 and becomes 11.
				if(CurrentStage+9<sec||CurrentStage>9){
				CurrentStage+=9;
					if(CurrentStage>17&&CurrentStage<24){CurrentStage=sec-1;}
					if(CurrentStage>=24){CurrentStage=sec-1;}
				
				}
				}
			}
			
		// Any keypress enables Enter and redraws the icons, shrinking every unlocked icon back to
		// normal size before enlarging the current one. Enter therefore has no effect until the
		// first key has been pressed on this screen.
		if(Input.anyKeyDown){
			InputActive=1;
			if(CurrentStage==sec){CurrentStage=0;}
			for(int j=0;j<sec;j++){
				yanse[j].color=Color.white;
				yanse[j].gameObject.transform.localScale=new Vector3(1.0f,1.0f,1.0f);}
			
			yanse[CurrentStage].gameObject.transform.localScale=new Vector3(1.3f,1.3f,1.0f);}
		if(InputActive==1){
			if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter)||Input.inputString.Length>0&&Input.inputString.ToCharArray()[0]=="\n"[0])
				{
					// "cisu" is reset before every stage load, as LevelButton also does.
					PlayerPrefs.SetInt("cisu",0);
				
				Application.LoadLevel(CurrentStage+2);
			}}
		
		}
	}

/*
 * Tests the golf build's screens scene by scene: keys go in through Engine.Frame and Host.Keys,
 * clicks through SendMessage("OnClick"), and results are read back from PlayerPrefs, from whether
 * GameObject.Find still finds an object, and from sprite names and label texts. The prefs are the
 * state passed between screens: dr 1 takes the two-player paths, jue1 and jue2 pick the portraits,
 * guan and guandr unlock stages, gN and dgN hold the best score of stage N, and zt places the grid
 * cursor. playHole seeds these prefs so that a hole or the stage grid can be tested without the
 * screens before it.
 */
using UnityEngine;
using Xunit;

/// <summary>The golf game's screens, each through its scene of the example's golf build.</summary>
public class GolfTests
{
	const KeyCode Enter = KeyCode.Return, Up = KeyCode.UpArrow, Down = KeyCode.DownArrow, Left = KeyCode.LeftArrow, Right = KeyCode.RightArrow;

	/// <summary>
	/// The default of -1 separates a key that was never written from one written as 0, as the jue2
	/// and dg2 checks need.
	/// </summary>
	static int pref(string key) { return PlayerPrefs.GetInt(key, -1); }
	/// <summary>
	/// The found GameObject converts to bool, so this is false when GameObject.Find gives nothing
	/// for the name.
	/// </summary>
	static bool active(string name) { return GameObject.Find(name); }
	static string sprite(string name) { return Host.Get<UISprite>(name).spriteName; }
	static string text(string name) { return Host.Get<UILabel>(name).text; }

	/// <summary>The title scene with the update notice closed.</summary>
	static void openMenu()
	{
		Host.Start(Builds.Golf(), "open");
		Engine.Frame(Enter);
	}

	/// <summary>A hole with the prefs that the earlier screens and the missing ball logic leave.</summary>
	static void playHole(int scene, params (string key, int value)[] prefs)
	{
		// Level 0 starts first, so the prefs are already written when Host.Load starts the hole
		// scene, whose scripts then read them.
		Host.Start(Builds.Golf(), 0);
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Host.Load(scene);
	}

	/// <summary>
	/// Sets the count on the Game object's GameScript directly instead of playing strokes.
	/// </summary>
	static void strokes(int n) { Host.Get<GameScript>("Game").nomStrokes = n; }

	[Fact]
	public void G1_LogoLoadsSceneOneAfterThreeSeconds()
	{
		Host.Start(Builds.Golf(), 0);
		// Host.Start has already stepped one frame; 2.9 s later the logo is still up, and by 3.1 s
		// level 1 has loaded.
		Engine.Wait(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Wait(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void G6_UpdateNoticeClosesForTheSession()
	{
		Host.Start(Builds.Golf(), "open");
		Assert.True(active("UpPanel"));
		Engine.Frame(Enter);
		Assert.False(active("UpPanel"));

		Host.Start(Builds.Golf(), "open");
		Host.Find("Sprite_Cancel").SendMessage("OnClick");
		Assert.False(active("UpPanel"));
		Assert.False(GameUp.boolGameUp);
		// Host.Start would set GameUp.boolGameUp back to true, so the scene is reloaded through
		// Application.LoadLevel to show that the notice stays closed for the session.
		Application.LoadLevel("open");
		Engine.Frame();
		Engine.Frame(Enter);
		Assert.False(active("UpPanel"));
	}

	[Fact]
	public void G7_MainMenuByKeys()
	{
		Host.Start(Builds.Golf(), "open");
		Engine.Frame(Down);
		Assert.Equal("19_on", sprite("menu0"));
		Engine.Frame(Enter);
		Host.Keys(Down, Enter);
		Assert.Equal(1, pref("dr"));
		Assert.Equal(0, pref("zt"));
		Assert.True(active("PersonPanel"));
		Assert.False(active("MainPanel"));

		openMenu();
		Engine.Frame(Enter);
		Assert.Equal(0, pref("dr"));
		Assert.True(active("PersonPanel"));

		openMenu();
		// From menu0, Up wraps to menu2 and clears menu0's highlight.
		Engine.Frame(Up);
		Assert.Equal("guany1_on", sprite("menu2"));
		Assert.Equal("19", sprite("menu0"));
		Engine.Frame(Enter);
		Assert.False(active("Panelgy"));
		// Panelgy appears only after a short delay, under 0.1 s.
		Engine.Wait(0.1f);
		Assert.True(active("Panelgy"));
		// While Panelgy is shown, Down leaves the highlight on menu2, and Enter closes the panel
		// after a delay.
		Engine.Frame(Down);
		Assert.Equal("guany1_on", sprite("menu2"));
		Engine.Frame(Enter);
		Engine.Wait(0.1f);
		Assert.False(active("Panelgy"));
		Assert.True(active("MainPanel"));
	}

	[Fact]
	public void GameMenu_WrapsBothWays()
	{
		openMenu();
		Host.Keys(Down, Down);
		Assert.Equal("guany1_on", sprite("menu2"));
		// S and W act as Down and Up: S wraps from menu2 to menu0, and W wraps back.
		Engine.Frame(KeyCode.S);
		Assert.Equal("19_on", sprite("menu0"));
		Engine.Frame(KeyCode.W);
		Assert.Equal("guany1_on", sprite("menu2"));
	}

	[Fact]
	public void G8_MainMenuByMouse()
	{
		openMenu();
		Host.Find("MenuButton1").SendMessage("OnClick");
		Assert.Equal(1, pref("dr"));
		Assert.Equal(0, pref("zt"));
		Assert.True(active("PersonPanel"));
		Assert.False(active("MainPanel"));

		openMenu();
		Host.Find("MenuButton2").SendMessage("OnClick");
		Engine.Wait(0.1f);
		Assert.True(active("Panelgy"));
		Host.Find("MenuButton3").SendMessage("OnClick");
		Assert.False(active("Panelgy"));
	}

	[Fact]
	public void G9_CharacterSelectByKeys()
	{
		openMenu();
		Host.Keys(Down, Enter, Right, KeyCode.D);
		Assert.Equal("role1_on", sprite("role1"));
		// onep sits a tenth of Screen.width left of the centre: -0.1 × 1280 = -128 with the stub's
		// default width.
		Assert.Equal(-0.1f * 1280, Host.Find("onep").transform.localPosition.x, 3);
		Engine.Frame(Enter);
		Assert.True(active("PersonPanel"));
		Assert.Equal(-1, pref("jue1"));
		// In the two-player flow the first Enter writes nothing; the next pick stores both
		// players, jue1 1 and jue2 2, and opens SelectPanel2.
		Host.Keys(KeyCode.D, Enter);
		Assert.Equal(1, pref("jue1"));
		Assert.Equal(2, pref("jue2"));
		Assert.True(active("SelectPanel2"));
		Assert.False(active("PersonPanel"));

		openMenu();
		Host.Keys(Enter, Left, KeyCode.D, Enter);
		Assert.Equal(3, pref("jue1"));
		Assert.Equal(-1, pref("jue2"));
		Assert.True(active("SelectPanel1"));
	}

	[Fact]
	public void G10_CharacterSelectByClick()
	{
		openMenu();
		Engine.Frame(Enter);
		Host.Find("role2").SendMessage("OnClick");
		Assert.Equal(2, pref("jue1"));
		Assert.False(active("PersonPanel"));
		Assert.True(active("SelectPanel1"));
	}

	[Fact]
	public void G11_PortraitsShowTheChosenCharacters()
	{
		// cisu 1 enlarges portrait2 to 1.5 while portrait1 stays at 1; each portrait's texture is
		// "role" followed by the chosen jue value.
		playHole(2, ("dr", 1), ("jue1", 1), ("jue2", 3), ("cisu", 1));
		UITexture p1 = Host.Get<UITexture>("portrait1"), p2 = Host.Get<UITexture>("portrait2");
		Assert.Equal("role1", p1.mainTexture.name);
		Assert.Equal("role3", p2.mainTexture.name);
		Assert.True(p2.gameObject.activeSelf);
		Assert.Equal(1.5f, p2.transform.localScale.x);
		Assert.Equal(1f, p1.transform.localScale.x);

		playHole(2, ("dr", 0), ("jue1", 2));
		Assert.Equal("role2", Host.Get<UITexture>("portrait1").mainTexture.name);
		Assert.False(active("portrait2"));
	}

	[Fact]
	public void G12_StageGridMovesOverUnlockedStagesAndLoadsTheStage()
	{
		// guan 3 unlocks stages 1 to 3, which are drawn white while stage4 is tinted; g2 and dg2
		// are the one- and two-player bests for stage 2.
		playHole(20, ("guan", 3), ("g2", 7), ("dg2", 9));
		Assert.Equal(Color.white, Host.Get<UITexture>("stage3").color);
		Assert.NotEqual(Color.white, Host.Get<UITexture>("stage4").color);
		// Right moves the cursor from stage1 to stage2, and maxguan shows g2, 7, one frame later,
		// since dr is not 1.
		Engine.Frame(Right);
		Engine.Frame();
		Assert.Equal("7", text("maxguan"));
		Assert.Equal(1.3f, Host.Find("stage2").transform.localScale.x);
		Assert.Equal(1f, Host.Find("stage1").transform.localScale.x);
		// Two more Rights pass stage3 and wrap to stage1 over the locked stages; Left wraps back
		// to stage3, and Enter loads level 4, because stage n loads level n + 1.
		Host.Keys(Right, Right);
		Assert.Equal(1.3f, Host.Find("stage1").transform.localScale.x);
		Host.Keys(Left, Enter);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0, pref("cisu"));

		// Scene 21 is the two-player grid: zt 3 puts the cursor on stage2, so maxguan shows dg2,
		// 9.
		playHole(21, ("dr", 1), ("guandr", 2), ("g2", 7), ("dg2", 9), ("zt", 3));
		Assert.Equal("9", text("maxguan"));
	}

	[Fact]
	public void StageGrid_RowMovesAndCursorFromZt()
	{
		// zt 5 puts the cursor on stage4; Down adds nine, to stage13, and two Ups come back to
		// stage4, where the second Up leaves it.
		playHole(20, ("guan", 18), ("zt", 5));
		Assert.Equal(1.3f, Host.Find("stage4").transform.localScale.x);
		Engine.Frame(Down);
		Assert.Equal(1.3f, Host.Find("stage13").transform.localScale.x);
		Engine.Frame(Up);
		Engine.Frame(Up);
		Assert.Equal(1.3f, Host.Find("stage4").transform.localScale.x);

		playHole(20, ("guan", 5), ("zt", 20));
		Engine.Frame(Down);
		Assert.Equal(1.3f, Host.Find("stage18").transform.localScale.x);
	}

	[Fact]
	public void StageGrid_WinPanelOncePerMode()
	{
		// The win panel shows once guan reaches 19 and writes tongguan1 as 0; reloading the grid
		// does not show it again, while two-player mode keeps its own flag, tongguan2.
		playHole(20, ("guan", 19), ("guandr", 19));
		Assert.True(active("win"));
		Assert.Equal(0, pref("tongguan1"));
		Host.Load(20);
		Assert.False(active("win"));
		PlayerPrefs.SetInt("dr", 1);
		Host.Load(21);
		Assert.True(active("win"));
		Assert.Equal(0, pref("tongguan2"));
	}

	[Fact]
	public void G13_StageButtonLoadsOnlyUnlockedStages()
	{
		playHole(20, ("guan", 1), ("dg2", 6));
		// With only stage1 unlocked the click loads nothing; once guan is 2 the click sets maxguan
		// at once and loads level 3 on the next frame.
		Host.Find("stage2").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal(20, Application.loadedLevel);
		PlayerPrefs.SetInt("guan", 2);
		Host.Find("stage2").SendMessage("OnClick");
		Assert.Equal("6", text("maxguan"));
		Engine.Frame();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void G14_HoleDisplayShowsHoleAndBestWhilePlaying()
	{
		playHole(4, ("dr", 0), ("g3", 5), ("dg3", 8));
		// Scene 4 is stage 3: with dr 0 qiu shows g3, and with dr 1 it shows dg3.
		Assert.Equal("3", text("guan"));
		Assert.Equal("5", text("qiu"));
		Assert.True(Host.Drew("Green Valley"));
		// The course name stays drawn while the ball rolls and is gone once the state is HOLED.
		GameManager.enterState(GameScript.State.ROLL.ToString());
		Engine.Frame();
		Assert.True(Host.Drew("Green Valley"));
		GameManager.enterState("HOLED");
		Engine.Frame();
		Assert.False(Host.Drew("Green Valley"));

		playHole(4, ("dr", 1), ("g3", 5), ("dg3", 8));
		Assert.Equal("8", text("qiu"));
	}

	[Fact]
	public void G15_LiveScoreGoesToTheTurnsLabel()
	{
		playHole(2, ("dr", 0));
		strokes(3);
		Engine.Frame();
		Assert.Equal("3", text("score1"));

		// With two players and cisu 1, score1 shows player one's stored de1f and the live strokes
		// go to score2.
		playHole(2, ("dr", 1), ("cisu", 1), ("de1f", 7));
		strokes(2);
		Engine.Frame();
		Assert.Equal("7", text("score1"));
		Assert.Equal("2", text("score2"));
	}

	static void holeOut(int n)
	{
		// Two frames are stepped after Result is activated, before the prefs and labels are read.
		strokes(n);
		Host.Find("Result").SetActive(true);
		Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void G16_HoleResultKeepsTheLowerScore()
	{
		// g2 keeps the lower score: 5 becomes 3, 3 stays against 6, and an unset best takes the
		// first score, 4; one-player play leaves dg2 unwritten.
		playHole(3, ("dr", 0), ("g2", 5), ("jue1", 2));
		holeOut(3);
		Assert.Equal(3, pref("g2"));
		Assert.Equal("3", text("strokes"));
		Assert.Equal("winner2", Host.Get<UITexture>("winner").mainTexture.name);

		playHole(3, ("dr", 0), ("g2", 3));
		holeOut(6);
		Assert.Equal(3, pref("g2"));

		playHole(3, ("dr", 0));
		holeOut(4);
		Assert.Equal(4, pref("g2"));
		Assert.Equal(-1, pref("dg2"));
	}

	[Fact]
	public void HoleResult_TwoPlayerWinnerAndTie()
	{
		// Player two holes out in 4 against de1f 6, so the winner image follows jue2 3 and dg1
		// drops from 9 to 4; 5 against 5 opens the tie panel.
		playHole(2, ("dr", 1), ("cisu", 1), ("jue1", 0), ("jue2", 3), ("de1f", 6), ("de2f", 4), ("dg1", 9));
		holeOut(4);
		Assert.True(active("win"));
		Assert.Equal("winner3", Host.Get<UITexture>("winner").mainTexture.name);
		Assert.Equal("4", text("best"));
		Assert.Equal(4, pref("dg1"));

		playHole(2, ("dr", 1), ("cisu", 1), ("de1f", 5), ("de2f", 5));
		holeOut(5);
		Assert.True(active("tie"));
		Assert.False(active("win"));
		Assert.Equal("5", text("tieOpponent"));
	}

	[Fact]
	public void G17_PauseInAHoleResumesOrQuits()
	{
		playHole(5, ("dr", 0), ("yxks", 0));
		Engine.Frame(KeyCode.Escape);
		// Escape pauses with timeScale 0 and hides Texturewz, and the pause lasts until Enter,
		// even after a second.
		Assert.Equal(0, Time.timeScale);
		Assert.True(active("zanting"));
		Assert.False(active("Texturewz"));
		Engine.Wait(1);
		Assert.True(active("zanting"));
		Engine.Frame(Enter);
		Assert.Equal(1, Time.timeScale);
		Engine.Wait(0.1f);
		Assert.False(active("zanting"));
		Assert.True(active("Texturewz"));

		// Q, Left, Enter leaves the hole: zt takes the scene index 5, the one-player grid (level
		// 20) loads and time runs again; with dr 1, A, D, A reaches the same choice and level 21
		// loads.
		Host.Keys(KeyCode.Q, Left, Enter);
		Assert.Equal(5, pref("zt"));
		Assert.Equal(20, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		playHole(5, ("dr", 1));
		Host.Keys(KeyCode.Escape, KeyCode.A, KeyCode.D, KeyCode.A, Enter);
		Assert.Equal(21, Application.loadedLevel);
	}

	[Fact]
	public void G18_PauseAndQuitPanel()
	{
		Host.Start(Builds.Golf(), "tuicu");
		tuicu panel = Host.Get<tuicu>("tuicu");
		Engine.Frame(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(active("QuitPanel"));
		// Enter resumes; boolExit stays set for less than a second afterwards, then clears.
		Engine.Frame(Enter);
		Assert.Equal(1, Time.timeScale);
		Engine.Wait(0.1f);
		Assert.False(active("QuitPanel"));
		Assert.True(panel.boolExit);
		Engine.Wait(1);
		Assert.False(panel.boolExit);

		Host.Keys(KeyCode.Q, Left, Enter);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void G19_EscapeReturnsToTheMainPanelThenPauses()
	{
		openMenu();
		Assert.Contains("Analytics started: YOUR_UMENG_APP_KEY on channel xiaomi", Engine.Log);
		Engine.Frame(Enter);
		// Escape on PersonPanel returns to MainPanel within 0.09 s, and a second Escape there
		// pauses.
		Engine.Frame(KeyCode.Escape);
		Engine.Wait(0.09f);
		Assert.True(active("MainPanel"));
		Assert.False(active("PersonPanel"));
		Engine.Frame(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(active("PausePanel"));

		openMenu();
		Host.Find("role1").SendMessage("OnClick");
		Engine.Frame(KeyCode.Q);
		Engine.Wait(0.4f);
		Assert.True(active("SelectPanel1"));
		Engine.Wait(0.1f);
		Assert.False(active("SelectPanel1"));
		Assert.True(active("MainPanel"));

		// A later Escape on the main panel pauses too.
		openMenu();
		Engine.Frame(Enter);
		Engine.Frame(KeyCode.Escape);
		Engine.Wait(1);
		Engine.Frame(KeyCode.Escape);
		Assert.True(active("PausePanel"));
	}

	[Fact]
	public void G20_ExitConfirmation()
	{
		Host.Start(Builds.Golf(), "uiexit");
		// Each colour is checked a frame after its key: Right marks leave red and stay blue, A
		// turns stay green, and Enter then hides ExitOptions and shows ExitPanel.
		Engine.Frame(Right);
		Engine.Frame();
		Assert.Equal(Color.red, Host.Get<UITexture>("leave").color);
		Assert.Equal(Color.blue, Host.Get<UITexture>("stay").color);
		Engine.Frame(KeyCode.A);
		Engine.Frame();
		Assert.Equal(Color.green, Host.Get<UITexture>("stay").color);
		Engine.Frame(Enter);
		Assert.True(active("ExitPanel"));
		Assert.False(active("ExitOptions"));
	}

	[Fact]
	public void G21_BannerHidesAfterTwoSeconds()
	{
		playHole(2);
		// The banner hides between 1.9 and 2.1 s after the hole starts.
		Engine.Wait(1.9f);
		Assert.True(active("Banner"));
		Engine.Wait(0.2f);
		Assert.False(active("Banner"));
	}

	[Fact]
	public void G22_WaterReportsThePlayerPosition()
	{
		playHole(2);
		Vector3? landed = null;
		WarpGameManager.OnLandInWater handler = v => landed = v;
		WarpGameManager.onLandInWater += handler;
		// The handler is removed in finally because onLandInWater is static and would outlive the
		// test.
		try
		{
			GameObject water = Host.Find("Water");
			// A collider on any object but the ball raises nothing; the ball's collider raises the
			// event with the position x 4, z 12.
			water.SendMessage("OnTriggerEnter", Host.Find("Game").AddComponent<Collider>());
			Assert.Null(landed);
			water.SendMessage("OnTriggerEnter", Host.Find("Ball").GetComponent<Collider>());
			Assert.Equal(12f, landed.Value.z);
			Assert.Equal(4f, landed.Value.x);
		}
		finally { WarpGameManager.onLandInWater -= handler; }
	}
}

// The golf game's build: logo (0), loading (1), holes 1 to 18 (2 to 19), the one- and
// two-player stage grids (20, 21) and the named scenes.
using System.Collections.Generic;
using UnityEngine;

public static partial class Builds
{
	/// <summary>
	/// Builds the scene list in build order, so each scene's index is its position here: logo 0,
	/// loading 1, then the loop's holes, the two stage grids and the named scenes.
	/// GameScript.getHoleNomUsingCourse takes Application.loadedLevel minus one, so hole1 must stay
	/// at index 2; inserting an entry before the holes shifts every hole number.
	/// </summary>
	public static List<Scene> Golf()
	{
		List<Scene> build = new List<Scene>
		{
			new Scene("logo", () => add<LogoScene>(obj("Logo"))),
			new Scene("loading", loading),
		};
		// Every hole scene uses the same hole builder and differs only by name and index: n = 1
		// gives "hole1" at index 2, and n = 18 gives "hole18" at index 19.
		for (int n = 1; n <= 18; n++) build.Add(new Scene("hole" + n, hole));
		// Both stage-grid scenes build a fresh "StagePanel" the same way; only their names and
		// indices differ.
		build.Add(new Scene("stages1", () => stageGrid(obj("StagePanel"))));
		build.Add(new Scene("stages2", () => stageGrid(obj("StagePanel"))));
		build.Add(new Scene("GuangGao", adScene));
		build.Add(new Scene("GuangGaoTexture", () => add<GuangGaoTexture>(withGUITexture(obj("AdPicture")))));
		build.Add(new Scene("open", open));
		build.Add(new Scene("tuicu", quitPanel));
		build.Add(new Scene("uiexit", exitPanel));
		return build;
	}

	/// <summary>
	/// Returns the object it was given, so it can wrap obj(...) inline while the GUITexture is
	/// added on the side.
	/// </summary>
	static GameObject withGUITexture(GameObject go)
	{
		add<GUITexture>(go);
		return go;
	}

	static void loading()
	{
		GameObject go = obj("Loading");
		GameObject[] slots = new GameObject[7];
		for (int i = 0; i < slots.Length; i++)
		{
			// Each slot is parented to "Loading". The wire lambdas below capture the loop variable
			// i, which works only because add calls them at once, before i changes.
			slots[i] = obj("slot" + i, go);
			// The first frame of the animation shows from the start.
			add<Renderer>(slots[i], r => r.enabled = i == 0);
			// Only slot 0 gets a non-kinematic Rigidbody2D; slots 1 to 6 are kinematic.
			add<Rigidbody2D>(slots[i], r => r.isKinematic = i != 0);
		}
		// Loading.obj receives the seven slots in creation order, slot0 first.
		add<Loading>(go, l => l.obj = slots);
		add<GuangGao>(obj("GuangGao"));
	}

	static void adScene()
	{
		// The Donghua object and the ad object are both created before GuangGaoTEST, whose wire
		// stores references to them.
		GameObject donghua = obj("Donghua");
		add<Renderer>(donghua);
		GameObject ad = withGUITexture(obj("GuangGaoAd"));
		// The colour can be set only here, after withGUITexture has added the GUITexture that
		// GetComponent returns.
		ad.GetComponent<GUITexture>().color = Color.white;
		add<GangGaoLoading>(ad);
		add<GuangGaoTEST>(obj("GuangGaoTEST"), g => { g.objDonghua = donghua; g.objGuangGao = ad; });
	}

	/// <summary>
	/// Makes eighteen textures, stage1 to stage18, each dimmed to grey 0.4 at full alpha and given
	/// a LevelButton with a zero-based ButtonIndex: stage1 gets 0 and stage18 gets 17. All buttons
	/// share the one "maxguan" label, and uiscene on the panel receives the same array, that label
	/// and the hidden "win" object.
	/// </summary>
	static void stageGrid(GameObject panel)
	{
		UITexture[] stages = new UITexture[18];
		UILabel best = label("maxguan", panel);
		for (int i = 0; i < 18; i++)
		{
			// A copy of i for the lambda; add runs the wire at once, so the value is the current
			// one.
			int index = i;
			stages[i] = texture("stage" + (i + 1), panel, art("stage" + (i + 1)));
			stages[i].color = new Color(0.4f, 0.4f, 0.4f, 1);
			add<LevelButton>(stages[i].gameObject, b => { b.ButtonIndex = index; b.maxguan = best; });
		}
		// "win" starts inactive under the panel and carries the allCleared picture.
		GameObject win = obj("win", panel, false);
		texture("winPicture", win, art("allCleared"));
		add<uiscene>(panel, s => { s.yanse = stages; s.maxguan = best; s.win = win; });
	}

	static void open()
	{
		GameObject upPanel = obj("UpPanel", null, false);
		GameObject gameUp = obj("GameUp");
		// OK and Cancel both get a UIButtonMessage with the same target, gameUp, and the same
		// function name, "UpBack".
		foreach (UISprite s in new[] { sprite("Sprite_OK", upPanel, "ok"), sprite("Sprite_Cancel", upPanel, "cancel") })
			add<UIButtonMessage>(s.gameObject, b => { b.target = gameUp; b.functionName = "UpBack"; });
		// The UIPanel is added to the inactive UpPanel inside the wire, so GameUp.upPanel holds
		// that component as soon as GameUp exists.
		add<GameUp>(gameUp, g => g.upPanel = add<UIPanel>(upPanel));

		GameObject main = obj("MainPanel");
		GameObject person = obj("PersonPanel", null, false);
		GameObject select1 = obj("SelectPanel1", null, false);
		GameObject select2 = obj("SelectPanel2", null, false);
		GameObject guany = obj("guany", null, false);
		add<UIPanel>(main);
		texture("Panelgy", guany, art("about"));

		// The three GameMenu name arrays line up by index with these sprites: menu0 starts as
		// "19", with "19_on" as its counterpart in anjian2.
		UISprite[] entries = { sprite("menu0", main, "19"), sprite("menu1", main, "18"), sprite("menu2", main, "guany1") };
		add<GameMenu>(main, m =>
		{
			m.yanse = entries;
			m.anjian = new[] { "19", "18", "guany1" };
			m.anjian2 = new[] { "19_on", "18_on", "guany1_on" };
			m.guan = person;
			m.guany = guany;
		});
		// Four MenuButtons with ButtonIndex 0 to 3. Buttons 0 to 2 sit under MainPanel and button
		// 3 sits under the inactive guany panel, and all of them reference the same three panels.
		for (int i = 0; i < 4; i++)
		{
			int index = i;
			add<MenuButton>(obj("MenuButton" + i, i == 3 ? guany : main), b =>
			{
				b.ButtonIndex = index;
				b.MainPanel = main;
				b.guan = person;
				b.guany = guany;
			});
		}

		// Sprites role0 to role3 each get a uianjianren whose ChoiceIndex matches the sprite's
		// number, pointing at the person panel and at SelectPanel1.
		UISprite[] roles = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			int index = i;
			roles[i] = sprite("role" + i, person, "role" + i);
			add<uianjianren>(roles[i].gameObject, b => { b.ChoiceIndex = index; b.uijuese1 = person; b.uijuese2 = select1; });
		}
		UISprite onep = sprite("onep", person, "1p");
		UISprite onep2 = sprite("onep2", person, "2p");
		add<uijuese>(person, j =>
		{
			j.RoleSprites = roles;
			j.anjian = new[] { "role0", "role1", "role2", "role3" };
			j.anjian2 = new[] { "role0_on", "role1_on", "role2_on", "role3_on" };
			// anjian, anjian2 and anjian3 line up by index with RoleSprites: role2 has "role2",
			// "role2_on" and "role2_chosen".
			j.anjian3 = new[] { "role0_chosen", "role1_chosen", "role2_chosen", "role3_chosen" };
			j.uijuese1 = select1;
			j.uijuese2 = select2;
			j.onep = onep.gameObject;
			j.onep2 = onep2.gameObject;
			j.guan = main;
		});
		// Each selection panel gets its own stage grid, built exactly like the stages1 and stages2
		// scenes.
		stageGrid(select1);
		stageGrid(select2);

		GameObject pause = obj("PausePanel", null, false);
		texture("pausePicture", pause, art("paused"));
		// EscapeMenu holds all five panels; every panel but MainPanel starts inactive.
		add<EscapeMenu>(obj("EscapeMenu"), e =>
		{
			e.mainPanel = main;
			e.personPanel = person;
			e.selectPanel1 = select1;
			e.selectPanel2 = select2;
			e.pausePanel = pause;
		});
	}

	static void hole()
	{
		// GameScript.getCourseIndex computes (loadedLevel - 2) / 18, which is 0 for every hole:
		// for hole18, (19 - 2) / 18 = 0. The single course name is therefore enough.
		GameObject game = obj("Game");
		game.tag = "Game";
		// Par 3 on every hole; without a ParScript, GameScript.getPar would return 2.
		add<GameScript>(game, g => g.courseNames = new[] { "Green Valley" });
		add<ParScript>(game, p => p.par = 3);

		label("guan", null);
		label("qiu", null);
		add<PlayState>(obj("PlayState"), p =>
		{
			p.guiSkin0 = skin();
			p.holeNomGS = new GUIStyle();
			p.ParStyle = new GUIStyle();
			p.displayCourseName = true;
		});

		UILabel score1 = label("score1", null);
		UILabel score2 = label("score2", null);
		add<ScoreDisplay>(obj("ScoreDisplay"), s => { s.Player1ScoreLabel = score1; s.Player2ScoreLabel = score2; });

		UITexture portrait1 = texture("portrait1", null);
		// The second portrait starts inactive; characterTextures holds role0 to role3.
		UITexture portrait2 = texture("portrait2", null, null, false);
		add<jueseui>(obj("Portraits"), j => { j.obj = portrait1; j.portrait2 = portrait2; j.characterTextures = arts("role", 4); });

		texture("Texturewz", null, art("startHint"));
		GameObject pausePanel = obj("zanting", null, false);
		UITexture resume = texture("resume", pausePanel, art("resume"));
		UITexture quit = texture("quit", pausePanel, art("quit"));
		add<zanting>(obj("Pause"), z => { z.PausePanel = pausePanel; z.ResumeOptionTexture = resume; z.QuitOptionTexture = quit; });

		// Shown by the ball when it holes out.
		GameObject result = obj("Result", null, false);
		GameObject win = obj("win", result, false);
		GameObject tie = obj("tie", result, false);
		UITexture picture = texture("winner", win);
		UILabel strokes = label("strokes", win);
		UILabel best = label("best", win);
		UILabel tieStrokes = label("tieStrokes", tie);
		UILabel tieOpponent = label("tieOpponent", tie);
		// The win and tie subpanels both start inactive inside the inactive Result. ResultTextures
		// are winner0 to winner3.
		add<uiwin>(result, w =>
		{
			w.PlayerScoreLabel = strokes;
			w.BestScoreLabel = best;
			w.TiePlayerScoreLabel = tieStrokes;
			w.TieOpponentScoreLabel = tieOpponent;
			w.ResultTexture = picture;
			w.ResultTextures = arts("winner", 4);
			w.win = win;
			w.TiePanel = tie;
		});

		GameObject banner = obj("Banner");
		texture("bannerPicture", banner, art("holeBanner"));
		add<tongguan>(banner);

		GameObject water = obj("Water");
		add<Collider>(water);
		add<WaterHazard>(water);
		// The ball is tagged "Player", placed at (4, 0, 12) and given a Collider; the water object
		// has its own Collider and a WaterHazard.
		GameObject ball = obj("Ball");
		ball.tag = "Player";
		ball.transform.position = at(4, 0, 12);
		add<Collider>(ball);
	}

	static void quitPanel()
	{
		GameObject panel = obj("QuitPanel", null, false);
		UITexture resume = texture("resume", panel, art("resume"));
		UITexture quit = texture("quit", panel, art("quit"));
		// The panel starts inactive. Resume is option 0 and quit is option 1.
		add<tuicu>(obj("tuicu"), t => { t.pausePanel = panel; t.optionTexture0 = resume; t.optionTexture1 = quit; });
	}

	static void exitPanel()
	{
		GameObject exitPanel = obj("ExitPanel", null, false);
		texture("exitPicture", exitPanel, art("goodbye"));
		GameObject options = obj("ExitOptions");
		// ExitOptionLabels are in this order: "stay" at 0 and "leave" at 1.
		UITexture[] labels = { texture("stay", options, art("stay")), texture("leave", options, art("leave")) };
		add<uiexit>(options, u => { u.ExitOptionLabels = labels; u.ExitPanel = exitPanel; });
	}
}

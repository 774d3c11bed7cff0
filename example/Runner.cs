// The runner build: the menu (0), the warp level (1) and two tank levels (2, 3).
using System.Collections.Generic;
using UnityEngine;

public static partial class Builds
{
	/// <summary>
	/// Four scenes in build order; tank1 and tank2 come from the same builder and differ only by
	/// name and index.
	/// </summary>
	public static List<Scene> Runner()
	{
		return new List<Scene>
		{
			new Scene("menu", menu),
			new Scene("warp", warp),
			new Scene("tank1", tank),
			new Scene("tank2", tank),
		};
	}

	/// <summary>
	/// Pairs each font with a width. Each call returns a new array, so ChangeGUISkin and
	/// ChangeGUIText get separate copies.
	/// </summary>
	static FontEx[] fonts()
	{
		return new[]
		{
			new FontEx { font = new Font { name = "large" }, width = 1920 },
			new FontEx { font = new Font { name = "small" }, width = 640 },
			new FontEx { font = new Font { name = "medium" }, width = 1024 },
		};
	}

	static void menu()
	{
		// One skin is shared by every menu component in this scene.
		GUISkin guiSkin = skin();
		// First, so that the menus draw with its font from the first frame.
		add<ChangeGUISkin>(obj("ChangeGUISkin"), c => { c.guiSkin0 = guiSkin; c.fonts = fonts(); });
		GameObject main = obj("MainMenu");
		GameObject options = obj("Options");
		// Two objects are named "Options". BaseMenuState takes its state id from the GameObject's
		// name, so AudioState and GraphicsState both turn on when "Options" is entered.
		GameObject graphics = obj("Options");
		graphics.transform.position = at(0, 0.45f, 0);
		GameObject credits = obj("Credits");
		GameObject courseSelect = obj("CourseSelect");
		// The menu state ids are the object names: MainMenu, Options, Credits and CourseSelect.
		add<MainMenuState>(main, m =>
		{
			m.guiSkin0 = guiSkin;
			m.backTexture = art("menuBackground");
			m.optionsGO = options;
			m.creditsGO = credits;
			m.courseSelectGO = courseSelect;
			m.introTextGS = new GUIStyle();
			m.useQuitButton = true;
		});
		add<AudioState>(options, a => a.guiSkin0 = guiSkin);
		add<GraphicsState>(graphics, g => g.guiSkin0 = guiSkin);
		add<BaseMenuState>(credits, c => c.guiSkin0 = guiSkin);
		add<GoldShop>(courseSelect, g =>
		{
			g.guiSkin0 = guiSkin;
			// Speed can be bought up to level 3 for 100 gold each time; Armor can be bought up to
			// level 1 for 250 gold.
			g.items = new[]
			{
				new ShopItem { upgradeName = "Speed", itemKey = "speed", maxLevel = 3, goldCost = 100 },
				new ShopItem { upgradeName = "Armor", itemKey = "armor", maxLevel = 1, goldCost = 250 },
			};
		});
		add<MenuStartup>(obj("MenuStartup"), s => { s.mainGO = main; s.practiceGO = courseSelect; });
		GameObject title = obj("Title");
		// The GUIText is created inside the wire, so ChangeGUIText receives an existing component.
		add<ChangeGUIText>(title, c => { c.guiText0 = add<GUIText>(title, t => t.text = "Runner"); c.fonts = fonts(); });
		GameObject music = obj("Music");
		add<AudioSource>(music);
		add<AudioVolume>(music, v => v.volScalar = 0.5f);
		add<optime>(obj("optime"));
	}

	/// <summary>The pieces both kinds of level have: the screens, the runner, the light and the effects.</summary>
	static GameObject level<TRunner, TInit, TPlay, TPause, TResults>(GameObject game)
		where TRunner : BaseRunner, new() where TInit : BaseMenuState, new() where TPlay : BaseMenuState, new()
		where TPause : BaseMenuState, new() where TResults : BaseMenuState, new()
	{
		GUISkin guiSkin = skin();
		add<AudioSource>(game);
		GameObject runner = obj("Runner");
		runner.tag = "Player";
		add<TRunner>(runner);
		add<Collider>(runner);
		add<TInit>(obj("Init"), s => { s.guiSkin0 = guiSkin; s.m_on = true; });
		add<TPlay>(obj("Play"), s => s.guiSkin0 = guiSkin);
		add<TPause>(obj("Pause"), s => s.guiSkin0 = guiSkin);
		add<TResults>(obj("Results"), s => s.guiSkin0 = guiSkin);
		add<GrayscaleEffect>(obj("Camera"));
		add<Light>(obj("Light"));
		GameObject text = prefab("FloatingText");
		add<TankFloatingText>(text);
		return text;
	}

	static void warp()
	{
		GameObject game = obj("WarpGame");
		// level creates Play, Pause, Results, Runner and Camera first, so the GameObject.Find
		// calls below find them; WarpGameScript must be added after it.
		GameObject text = level<Runner, WarpInitState, WarpPlayState, WarpPauseState, WarpResultsState>(game);
		add<WarpGameScript>(game, w =>
		{
			w.axis = WarpGameScript.Axis.AXIS_Z;
			w.playGO = GameObject.Find("Play");
			w.pauseGO = GameObject.Find("Pause");
			w.resultsGO = GameObject.Find("Results");
			w.floatingTextGO = text;
			w.onStartAC = new AudioClip { name = "start" };
			w.onGemCollectAC = new AudioClip { name = "gem" };
			w.onVictoryAC = new AudioClip { name = "victory" };
		});
		add<Constraint>(GameObject.Find("Runner"), c => c.constraintX = true);
		GameObject camera = GameObject.Find("Camera");
		add<Rigidbody>(camera);
		add<MouseLook>(camera);

		add<MobileInput>(obj("TouchControls"), m => m.guiSkin0 = skin());
		add<MobileInputManager>(obj("MobileInputManager"));
		GameObject gemEffect = prefab("GemEffect");
		// Both gems share this one FloatingText prefab object and the one GemEffect.
		FloatingText gemText = add<FloatingText>(prefab("GemText"));
		for (int i = 1; i <= 2; i++)
		{
			GameObject gem = obj("Gem" + i);
			// Gem1 sits at z 40 with gemCount 1, and Gem2 sits at z 80 with gemCount 2.
			gem.transform.position = at(0, 1, 40 * i);
			add<Collider>(gem);
			add<Powerup>(gem, p => { p.gemCount = i; p.effectGO = gemEffect; p.floatingText = gemText; });
		}
		GameObject trap = obj("FireTrap");
		trap.transform.position = at(0, 0, 150);
		add<Collider>(trap);
		add<FireTrap>(trap, f => f.effectGO = prefab("FireEffect"));
		add<RotatorOnStart>(obj("Spinner"));

		add<DayNightScript>(obj("Sky"), d => { d.dayMat = new Material { name = "daySky" }; d.nightMat = new Material { name = "nightSky" }; });
		GameObject track = obj("Track");
		add<Creator>(obj("Creator", track), c => c.objectToSpawn = prefab("Chunk"));
		add<CreatorEx>(obj("CreatorEx"), c =>
		{
			c.prefab = prefab("Platform");
			c.prefabDroid = prefab("PlatformDroid");
			c.prefabIOS = prefab("PlatformIOS");
		});
		GameObject crate = obj("Crate");
		// Damagable.damage destroys the crate once health reaches 0 or below: three hits of 4
		// leave 6, then 2, then -2, and the third hit removes it.
		add<Damagable>(crate, d => d.health = 10);
		// The Spikes trigger holds the crate's own Damagable, which exists because it was added on
		// the line above.
		add<DamagableTrigger>(obj("Spikes"), t => t.damagaable = crate.GetComponent<Damagable>());
		add<DestroyIfMobile>(obj("DesktopOnly"));
		add<DestroyNonMobile>(obj("MobileOnly"));
	}

	static void tank()
	{
		GameObject game = obj("TankGame");
		GameObject text = level<TankRunner, TankInitState, TankPlayState, TankPauseState, TankResultsState>(game);
		// level has already created the objects these Find calls look up.
		add<TankGameScript>(game, t =>
		{
			t.axis = TankGameScript.Axis.AXIS_Z;
			t.playGO = GameObject.Find("Play");
			t.pauseGO = GameObject.Find("Pause");
			t.resultsGO = GameObject.Find("Results");
			t.floatingTextGO = text;
			t.onStartAC = new AudioClip { name = "start" };
			t.onHitObjectAC = new AudioClip { name = "hit" };
			t.onObjectDieAC = new AudioClip { name = "death" };
			t.onVictoryAC = new AudioClip { name = "victory" };
			t.onDefeatAC = new AudioClip { name = "defeat" };
		});
		// Two enemies on the z axis, EnemyNear at 20 and EnemyFar at 200, each with a BaseEnemy.
		foreach (var (name, z) in new[] { ("EnemyNear", 20f), ("EnemyFar", 200f) })
		{
			GameObject enemy = obj(name);
			enemy.transform.position = at(0, 0, z);
			add<BaseEnemy>(enemy);
		}
	}
}

/*
 * Tests the runner build's menu, warp and tank scenes, mostly by clicking IMGUI buttons found in
 * Engine.Drawn, moving the Runner's transform and calling the static game managers, then reading
 * what was drawn, logged, saved to PlayerPrefs or held in Misc and Constants. A run begins only
 * when Start is clicked, so play opens a scene and clicks it. Distance results follow the runner's
 * z against a 500-unit course. Handlers added to static events are removed in finally blocks, so
 * that one test's counters never see another test's calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menus, shop and runner levels, each through its scene of the example's runner build.</summary>
public class RunnerTests
{
	static void level(string scene)
	{
		Host.Start(Builds.Runner(), scene);
	}

	static void play(string scene)
	{
		level(scene);
		// Host.Click steps two frames, so the play screen is already drawn when this returns.
		Host.Click("Start");
	}

	/// <summary>
	/// The trailing space makes the clip name match only as a whole, so "hit" does not match a
	/// longer clip name that starts with it.
	/// </summary>
	static bool sounded(string clip) { return Engine.Log.Any(l => l.StartsWith("(sound) " + clip + " ")); }

	[Fact]
	public void M1_MainMenuButtons()
	{
		level("menu");
		// A timeScale of 0 and a locked cursor are set before the menu reloads; the menu's start
		// must undo both.
		Time.timeScale = 0;
		Screen.lockCursor = true;
		Host.Load(0);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Screen.lockCursor);
		Host.Click("Practice Mode");
		Assert.True(Constants.PRACTICE_MODE);
		Assert.True(Host.Drew("Gold Shop\nGold:0"));
		Assert.False(Host.Drew("Main Menu"));

		level("menu");
		Host.Click("Professional Mode");
		Assert.False(Constants.PRACTICE_MODE);
		level("menu");
		Host.Click("Options");
		Assert.True(Host.Drew("Audio Menu"));
		level("menu");
		Host.Click("Credits");
		Assert.False(Host.Drew("Main Menu"));
		level("menu");
		Host.Click("Quit");
		Assert.True(Engine.QuitRequested);
		Host.Get<MainMenuState>("MainMenu").useQuitButton = false;
		Engine.Frame();
		Assert.False(Host.Drew("Quit"));
	}

	[Fact]
	public void M2_AudioSliderSetsTheVolume()
	{
		level("menu");
		Host.Click("Options");
		Drawn slider = Engine.Drawn.First(d => d.kind == "Slider");
		// A click a quarter of the way along the slider stores 0.25, and one frame later the Music
		// source takes half of it, 0.125.
		Engine.Click(slider.rect.x + slider.rect.width / 4, slider.rect.y + 1);
		Engine.Frame();
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("AudioVolume", 0), 3);
		Engine.Frame();
		Assert.Equal(0.125f, Host.Get<AudioSource>("Music").volume, 3);

		// With useUpdate off the source no longer follows the pref.
		Host.Get<AudioVolume>("Music").useUpdate = false;
		PlayerPrefs.SetFloat("AudioVolume", 1);
		Engine.Frame();
		Assert.Equal(0.125f, Host.Get<AudioSource>("Music").volume, 3);
	}

	[Fact]
	public void M3_GraphicsQualityStaysWithinTheLevels()
	{
		level("menu");
		Host.Click("Options");
		// Quality starts at 5 and + keeps it there, so 5 is the top level; - lowers it to 4.
		Assert.True(Host.Drew("Graphics Quality: 5"));
		Host.Click("+");
		Engine.Frame();
		Assert.True(Host.Drew("Graphics Quality: 5"));
		Host.Click("-");
		Engine.Frame();
		Assert.True(Host.Drew("Graphics Quality: 4"));
	}

	[Fact]
	public void M4_GoldShopBuysUpToTheMaximum()
	{
		level("menu");
		// With 350 gold, speed costs 100 and leaves 250; armor costs 250, leaves 0 and reaches its
		// maximum of 1, shown as a disabled MAXED OUT button. A third purchase with no gold
		// changes neither the gold nor speed.
		Misc.setGold(350);
		Host.Click("Professional Mode");
		Host.Click("Cost:100");
		Engine.Frame();
		Assert.Equal(250, Misc.getGold());
		Assert.True(Host.Drew("Speed 1 / 3"));
		Host.Click("Cost:250");
		Engine.Frame();
		Assert.Equal(0, Misc.getGold());
		Assert.True(Host.Drew("Armor 1 / 1"));
		Assert.Contains(Engine.Drawn, d => d.kind == "Button (disabled)" && d.text == "MAXED OUT");
		Host.Click("Cost:100");
		Assert.Equal(0, Misc.getGold());
		Assert.Equal(1, PlayerPrefs.GetInt("speed", 0));
	}

	[Fact]
	public void GoldShop_ResetKeepsGoldOnlyWhenSet()
	{
		level("menu");
		Misc.setGold(500);
		Host.Click("Professional Mode");
		Host.Click("Cost:100");
		// Reset clears the upgrades and the gold; with saveGoldAfterReset set, the 400 left after
		// the purchase survives.
		Host.Click("Reset");
		Assert.Equal(0, Misc.getGold());
		Assert.Equal(0, PlayerPrefs.GetInt("speed", 0));

		Misc.setGold(500);
		Host.Get<GoldShop>("CourseSelect").saveGoldAfterReset = true;
		Host.Click("Cost:100");
		Host.Click("Reset");
		Assert.Equal(400, Misc.getGold());
		Assert.Equal(0, PlayerPrefs.GetInt("speed", 0));
	}

	static string fontAt(int width)
	{
		// Engine.Start is called directly because Host.Start would step a frame before
		// Screen.width could be set.
		Engine.Start(Builds.Runner(), 0);
		Screen.width = width;
		Engine.Frame();
		Font text = Host.Get<GUIText>("Title").font;
		Font skin = Host.Get<MainMenuState>("MainMenu").guiSkin0.font;
		// The GUIText and the menu skin must agree; a missing font compares as null through
		// Unity's bool conversion of objects.
		Assert.Equal(text ? text.name : null, skin ? skin.name : null);
		return text ? text.name : null;
	}

	[Fact]
	public void M5_WidestFontThatFits()
	{
		// 1280 gives medium, 1920 large and 600 no font, and the ChangeGUISkin object is gone
		// after it has run.
		Assert.Equal("medium", fontAt(1280));
		Assert.False(GameObject.Find("ChangeGUISkin"));
		Assert.Equal("large", fontAt(1920));
		Assert.Null(fontAt(600));
	}

	[Fact]
	public void W1_StartButtonStartsTheGame()
	{
		level("warp");
		Assert.Null(Host.Find("Spinner").GetComponent<Rotator>());
		Host.Click("Start");
		Assert.True(Host.Drew("Lemon Squeezy!"));
		Assert.True(Host.Drew("Distance: 500"));
		Assert.False(Host.Drew("Start"));
		Transform spinner = Host.Find("Spinner").transform;
		Engine.Wait(0.5f);
		Assert.NotEqual(0f, spinner.localEulerAngles.y);
	}

	[Fact]
	public void W2_PlayScreenShowsTheDistanceLeft()
	{
		play("warp");
		// The distance left is 500 minus the runner's z: 120 gives 380.
		Host.Find("Runner").transform.position = new Vector3(0, 0, 120);
		Engine.Frame();
		Assert.True(Host.Drew("Distance: 380"));
	}

	[Fact]
	public void W3_PauseResumeRestartAndMainMenu()
	{
		play("warp");
		GrayscaleEffect gray = Host.Get<GrayscaleEffect>("Camera");
		// Escape takes effect a frame later, with timeScale 0 and the grayscale effect on; Resume
		// reverses both.
		Engine.Frame(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(gray.enabled);
		Assert.True(Host.Drew("Paused"));
		Host.Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(gray.enabled);

		Engine.Frame(KeyCode.Escape);
		Engine.Frame();
		// Restart reloads level 1 with time running, and Main Menu loads level 0.
		Host.Click("Restart");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Frame();
		Assert.True(Host.Drew("Start"));

		Host.Click("Start");
		Engine.Frame(KeyCode.Escape);
		Engine.Frame();
		Host.Click("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void W4_FinishEndsInVictoryOnce()
	{
		play("warp");
		// Gem1 gives 10, and the distance score is a quarter of the distance, 125 at the finish,
		// so gold becomes 135 and the max level 2. A second later the gold is still 135, so the
		// win pays once, and level 1 leaves BEATGAME unset.
		Host.Find("Gem1").SendMessage("OnTriggerEnter", Host.Get<Collider>("Runner"));
		Host.Find("Runner").transform.position = new Vector3(0, 0, 501);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(135, Misc.getGold());
		Assert.Equal(2, Misc.getMaxLevel());
		Assert.True(Host.Drew("Congrats you beat Level1!"));
		Assert.True(Host.Drew("Gems Score 10"));
		Assert.True(Host.Drew("Distance Score 125"));
		Assert.True(Host.Drew("Main Menu"));
		Engine.Wait(1);
		Assert.Equal(135, Misc.getGold());
		Assert.Equal(-1, PlayerPrefs.GetInt("BEATGAME", -1));
		Host.Click("Restart");
		Assert.Equal(1, Application.loadedLevel);

		// An infinite run has no finish.
		play("warp");
		// With isInfinite set, the runner passes 600 with no game over and no level unlocked.
		Host.Get<WarpGameScript>("WarpGame").isInfinite = true;
		Host.Find("Runner").transform.position = new Vector3(0, 0, 600);
		Engine.Frame();
		Engine.Frame();
		Assert.False(Host.Drew("GAMEOVER "));
		Assert.Equal(0, Misc.getMaxLevel());

		// A run that ends before the finish scores the distance covered.
		play("warp");
		// A loss at z 200 scores 200 / 4 = 50, and all of it becomes gold.
		Host.Find("Runner").transform.position = new Vector3(0, 0, 200);
		Engine.Frame();
		WarpGameManager.gameOver(false);
		Engine.Frame();
		Assert.True(Host.Drew("Distance Score 50"));
		Assert.Equal(50, Misc.getGold());
	}

	[Fact]
	public void W5_GemCountsAndRemovesItself()
	{
		play("warp");
		// Any collider but the Runner's does nothing; the Runner's removes the gem, draws +2 and
		// the message, logs the gem sound and spawns a GemEffect at z 80, gone within 5 s.
		Host.Find("Gem2").SendMessage("OnTriggerEnter", Host.Find("Camera").AddComponent<Collider>());
		Engine.Frame();
		Assert.True(GameObject.Find("Gem2"));
		Host.Find("Gem2").SendMessage("OnTriggerEnter", Host.Get<Collider>("Runner"));
		Engine.Frame();
		Assert.False(GameObject.Find("Gem2"));
		Assert.True(Host.Drew("+2"));
		Assert.True(Host.Drew("Gem Collected!"));
		Assert.True(sounded("gem"));
		Assert.True(GameObject.Find("GemEffect(Clone)"));
		Assert.Equal(80f, GameObject.Find("GemEffect(Clone)").transform.position.z);
		Engine.Wait(5);
		Assert.False(GameObject.Find("GemEffect(Clone)"));
	}

	[Fact]
	public void W6_FireTrapRaisesItsEvent()
	{
		play("warp");
		int raised = 0;
		WarpGameManager.OnHitFireTrap handler = () => raised++;
		WarpGameManager.onHitFireTrap += handler;
		try
		{
			Host.Find("FireTrap").SendMessage("OnTriggerEnter", Host.Get<Collider>("Runner"));
			Engine.Frame();
			Assert.Equal(1, raised);
			Assert.Equal(150f, GameObject.Find("FireEffect(Clone)").transform.position.z);
		}
		finally { WarpGameManager.onHitFireTrap -= handler; }
	}

	[Fact]
	public void W7_TouchControlsOnlyOnMobileWhilePlaying()
	{
		level("warp");
		Assert.False(GameObject.Find("TouchControls"));

		level("warp");
		// The new platform takes effect through the reload, Host.Load(1), before the scene's
		// scripts read it.
		Engine.Platform = RuntimePlatform.Android;
		Host.Load(1);
		Assert.True(GameObject.Find("TouchControls"));
		// Jump is drawn only after Start, and one click on it raises onJump once.
		Assert.False(Host.Drew("Jump"));
		Host.Click("Start");
		int jumps = 0;
		MobileInputManager.OnJump handler = () => jumps++;
		MobileInputManager.onJump += handler;
		try
		{
			Assert.True(Host.Drew("Pause"));
			Host.Click("Jump");
			Assert.Equal(1, jumps);
		}
		finally { MobileInputManager.onJump -= handler; }
		Host.Get<MobileInput>("TouchControls").useWarpAndRun = false;
		Engine.Frame();
		Assert.Contains(Engine.Drawn, d => d.kind == "RepeatButton" && d.text == "Left");
	}

	[Fact]
	public void T1_TankStartPlayAndPause()
	{
		play("tank1");
		Assert.True(Host.Drew("Distance: 500"));
		Engine.Frame(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Host.Get<GrayscaleEffect>("Camera").enabled);
		Host.Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Host.Drew("Distance: 500"));
	}

	[Fact]
	public void T2_TankResultsAndNextLevel()
	{
		play("tank1");
		Host.Find("Runner").transform.position = new Vector3(0, 0, 200);
		Engine.Frame();
		// A defeat at z 200 draws a distance score and a gold bonus of 50 each, dims the Light to
		// 0.25 and offers no Next Level.
		TankGameManager.gameOver(false);
		Engine.Frame();
		Assert.True(Host.Drew("GAMEOVER\nDefeat!"));
		// The distance that the runner covered, not the whole course.
		Assert.True(Host.Drew("Distance Score 50"));
		Assert.True(Host.Drew("Gold Bonus: 50"));
		Assert.Equal(0.25f, Host.Get<Light>("Light").intensity);
		Assert.False(Host.Drew("Next Level"));
		Assert.Equal(50, Misc.getGold());

		play("tank1");
		// Passing 600 wins; Next Level loads level 3, whose win counts as beating the game, sets
		// BEATGAME to 1 and offers no Next Level.
		Host.Find("Runner").transform.position = new Vector3(0, 0, 600);
		Engine.Frame();
		Engine.Frame();
		Assert.True(Host.Drew("GAMEOVER\nVictory!"));
		Host.Click("Next Level");
		Assert.Equal(3, Application.loadedLevel);

		Host.Click("Start");
		Host.Find("Runner").transform.position = new Vector3(0, 0, 600);
		Engine.Frame();
		Engine.Frame();
		Assert.True(Host.Drew("Congrats you beat the Game!"));
		Assert.Equal(1, PlayerPrefs.GetInt("BEATGAME", 0));
		Assert.False(Host.Drew("Next Level"));

		// An infinite run has no finish.
		play("tank1");
		Host.Get<TankGameScript>("TankGame").isInfinite = true;
		Host.Find("Runner").transform.position = new Vector3(0, 0, 600);
		Engine.Frame();
		Engine.Frame();
		Assert.False(Host.Drew("GAMEOVER\nVictory!"));
	}

	[Fact]
	public void T3_Spells()
	{
		play("tank1");
		float healed = 0;
		// The delegate type is WarpGameManager's, but the handler goes on TankGameManager.onHeal;
		// a heal spell of 20 passes 20 to it and draws NANO REPAIR + 20.
		WarpGameManager.OnHeal handler = v => healed = v;
		TankGameManager.onHeal += handler;
		try
		{
			SpellManager.spellStart(Globals.Upgrade.SPELL_HEAL, 1, 20);
			Engine.Frame();
			Assert.True(Host.Drew("NANO REPAIR + 20"));
			Assert.Equal(20, healed);
		}
		finally { TankGameManager.onHeal -= handler; }

		// A nuke of 50 removes EnemyNear but not EnemyFar.
		SpellManager.spellStart(Globals.Upgrade.SPELL_NUKE, 1, 50);
		Engine.Frame();
		Assert.False(GameObject.Find("EnemyNear"));
		Assert.True(GameObject.Find("EnemyFar"));

		SpellManager.spellStart(Globals.Upgrade.SPELL_BOOST, 1, 0);
		SpellManager.spellEnd(Globals.Upgrade.SPELL_BOOST);
		Engine.Frame();
		Assert.True(Host.Drew("SPLITTER START!"));
		Assert.True(Host.Drew("SPLITTER END!"));
	}

	[Fact]
	public void T4_HitsAndPoints()
	{
		play("tank1");
		// rocketHit with false first plays no hit sound, and with true it does; addPoints 40 plays
		// death and adds 40 to the destruction score.
		TankGameManager.rocketHit(false, false, 5);
		Assert.False(sounded("hit"));
		TankGameManager.rocketHit(true, false, 5);
		Assert.True(sounded("hit"));
		Host.Find("TankGame").SendMessage("addPoints", 40);
		Assert.True(sounded("death"));
		Assert.Equal(40, Host.Get<TankGameScript>("TankGame").getDestructionScore());
	}

	[Fact]
	public void U1_ChunkTransformReturnsOverItsDelay()
	{
		level("warp");
		Transform t = Host.Find("Crate").transform;
		t.localPosition = new Vector3(4, 2, 4);
		// The transform starts at y 10 and returns to its local y of 2: from (4, 2, 4) it is
		// halfway, at 6, after 0.05 s and back by 0.25 s, while from (-5, 2, 0) halfway comes
		// after 1/120 s, so the delay depends on the position.
		ChunkTransform chunk = new ChunkTransform(t, 10);
		chunk.update(0);
		Assert.Equal(10f, t.position.y, 3);
		chunk.update(0.05f);
		Assert.Equal(6f, t.position.y, 3);
		chunk.update(0.2f);
		Assert.Equal(2f, t.position.y, 3);

		t.localPosition = new Vector3(-5, 2, 0);
		chunk = new ChunkTransform(t, 10);
		chunk.update(1f / 120);
		Assert.Equal(6f, t.position.y, 3);
	}

	[Fact]
	public void U2_ConstraintClampsX()
	{
		level("warp");
		Transform runner = Host.Find("Runner").transform;
		// Each frame x is clamped to -10..10 and z is kept.
		runner.position = new Vector3(12, 0, 3);
		Engine.Frame();
		Assert.Equal(10f, runner.position.x);
		runner.position = new Vector3(-15, 0, 3);
		Engine.Frame();
		Assert.Equal(-10f, runner.position.x);
		Assert.Equal(3f, runner.position.z);
	}

	[Fact]
	public void U3_CreatorSpawnsAndHandsOver()
	{
		level("warp");
		// The scene's start spawns Platform(Clone), or PlatformDroid(Clone) on Android; spawn
		// places a Chunk at the creator's z 3, and cleanUp hands it to Track and removes the
		// Creator.
		Assert.True(GameObject.Find("Platform(Clone)"));
		GameObject creator = Host.Find("Creator");
		creator.transform.position = new Vector3(1, 2, 3);
		creator.SendMessage("spawn");
		GameObject chunk = GameObject.Find("Chunk(Clone)");
		Assert.Equal(3f, chunk.transform.position.z);
		creator.SendMessage("cleanUp");
		Engine.Frame();
		Assert.Equal("Track", chunk.transform.parent.name);
		Assert.False(GameObject.Find("Creator"));

		level("warp");
		Engine.Platform = RuntimePlatform.Android;
		Host.Load(1);
		Assert.True(GameObject.Find("PlatformDroid(Clone)"));
		Assert.False(GameObject.Find("Platform(Clone)"));
	}

	[Fact]
	public void U4_DamagableTriggerPassesDamage()
	{
		level("warp");
		// Spikes pass damage to the Crate: 4 leaves 6 of 10, and 6 more destroys it by the next
		// frame.
		Host.Find("Spikes").SendMessage("damage", 4f);
		Assert.Equal(6f, Host.Get<Damagable>("Crate").health);
		Host.Find("Spikes").SendMessage("damage", 6f);
		Engine.Frame();
		Assert.False(GameObject.Find("Crate"));
	}

	[Fact]
	public void U5_DayAndNight()
	{
		level("warp");
		Assert.Equal("daySky", RenderSettings.skybox.name);
		// timeChange(true) sets the night skybox and Constants.isNight, both of which outlast a
		// reload; with DayNightScript disabled, timeChange(false) leaves the skybox alone.
		DayNightManager.timeChange(true);
		Assert.Equal("nightSky", RenderSettings.skybox.name);
		Assert.True(Constants.isNight());
		Host.Load(1);
		Assert.Equal("nightSky", RenderSettings.skybox.name);
		Host.Get<DayNightScript>("Sky").enabled = false;
		DayNightManager.timeChange(false);
		Assert.Equal("nightSky", RenderSettings.skybox.name);
	}

	[Fact]
	public void U6_MobileAndDesktopOnlyObjects()
	{
		level("warp");
		Assert.True(GameObject.Find("DesktopOnly"));
		Assert.False(GameObject.Find("MobileOnly"));
		Engine.Platform = RuntimePlatform.IPhonePlayer;
		Host.Load(1);
		Assert.False(GameObject.Find("DesktopOnly"));
		Assert.True(GameObject.Find("MobileOnly"));
	}

	[Fact]
	public void U7_MouseLookTurnsWithPitchClamped()
	{
		level("warp");
		Transform camera = Host.Find("Camera").transform;
		Assert.True(Host.Get<Rigidbody>("Camera").freezeRotation);
		// Each axis unit is 15 degrees: X 1 gives a yaw of 15, while Y 10 would go far past the
		// limit, and the pitch stops at 300, which is 60 degrees.
		Engine.SetAxis("Mouse X", 1);
		Engine.SetAxis("Mouse Y", 10);
		Engine.Frame();
		Assert.Equal(15f, camera.localEulerAngles.y, 2);
		Assert.Equal(300f, camera.localEulerAngles.x, 2);

		MouseLook look = Host.Get<MouseLook>("Camera");
		look.axes = MouseLook.RotationAxes.MouseX;
		camera.localEulerAngles = Vector3.zero;
		// X -2 gives -30, read back as 330.
		Engine.SetAxis("Mouse X", -2);
		Engine.Frame();
		Assert.Equal(330f, camera.localEulerAngles.y, 2);
		look.axes = MouseLook.RotationAxes.MouseY;
		// From a zeroed transform, Y -1 gives 315, 15 below the clamped 60, so MouseLook keeps the
		// pitch itself rather than reading it from the transform; in MouseY mode the yaw stays at
		// 330.
		Engine.SetAxis("Mouse Y", -1);
		Engine.Frame();
		Assert.Equal(315f, camera.localEulerAngles.x, 2);
		Assert.Equal(330f, camera.localEulerAngles.y, 2);
	}
}

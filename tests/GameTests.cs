/*
 * Each test plays a job through the console host. The constructor clears the static game state,
 * captures the console and starts at the menu; Do then runs host commands and returns only the
 * text they print, which the tests match against the lines the engine writes for sounds, loads,
 * URLs and saves. Scene objects are reached with GameObject.Find, which sees only active objects,
 * so a null from Get means the object is hidden or destroyed. Tests run one at a time because the
 * engine, the host and GlobalScripts are all static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, each played through the host's scenes and commands from a
/// fresh start of the game.
/// </summary>
public class GameTests {
	/// <summary>
	/// Every line the game prints during this test lands here; Do reads only what was added since
	/// its call began.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// Static state outlives each test, so every public field of GlobalScripts returns to its
		// type's default (0, false or null) and the two that start true are set again;
		// groundtrigger's static counter is cleared the same way.
		foreach (var f in typeof(GlobalScripts).GetFields()) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		GlobalScripts.soundBool = GlobalScripts.Start_splash = true;
		groundtrigger.triggered = 0;
		// Redirected before Host.Start, so the menu's first load is captured too, ahead of any Do.
		Console.SetOut(output);
		Host.Start();
	}

	// Runs the commands and returns what they printed.
	string Do(params string[] commands) {
		int start = output.GetStringBuilder().Length;
		foreach (string c in commands) Host.Exec(c);
		return output.ToString().Substring(start);
	}

	static GameObject Get(string name) { return GameObject.Find(name); }
	static T Get<T>(string name) where T : Component { return Get(name).GetComponent<T>(); }
	/// <summary>
	/// The level buttons' sprite names in order; they can be found only while their parent, panel2,
	/// is showing.
	/// </summary>
	static string Sprites() { return string.Join(" ", Enumerable.Range(1, 5).Select(i => Get<UIButton>(i.ToString()).normalSprite)); }

	GameUI Play(int level) {
		// The index is zero-based, so level 3 sets 2. The load builds the scene at the end of its
		// frame, and the one frame of "run 0.02" then runs the level scripts' Start.
		Do("set GlobalScripts.CurrLevelIndex " + (level - 1), "load AllLevels", "run 0.02");
		return Get<GameUI>("GameUIManager");
	}

	[Fact]
	public void MenuOpensOnlyUnlockedLevels() {
		Assert.NotNull(Get("SplashImag"));
		Do("click Menu Play_Button");
		Assert.Null(Get("panel1"));
		// With no level_num saved, only the first level is open; a locked button shows a LevelLn
		// sprite.
		Assert.Equal("Level1 LevelL2 LevelL3 LevelL4 LevelL5", Sprites());
		// Choosing a locked level loads nothing.
		Assert.DoesNotContain("Loading", Do("click Menu levelselect 2", "run 0.02"));
		Do("click Menu Back_Button");
		Assert.True(Get("panel1") && !Get("panel2"));

		// A saved level_num of 2 opens three levels, and the splash image is gone on this second
		// visit to the menu.
		Do("set PlayerPrefs.level_num 2", "load LevelSelect", "run 0.02", "click Menu Play_Button");
		Assert.Null(Get("SplashImag"));
		Assert.Equal("Level1 Level2 Level3 LevelL4 LevelL5", Sprites());
		// Choosing level 3 goes through the Loading scene and stores the zero-based index 2.
		Assert.Contains("Loading level Loading", Do("click Menu levelselect 3", "run 0.02"));
		Assert.Equal(2, GlobalScripts.CurrLevelIndex);
	}

	[Fact]
	public void SoundToggleIsKeptByTheMenu() {
		Do("click Menu sound_Button", "load LevelSelect", "run 0.02");
		// Both the volume, held statically by AudioListener, and the button's sprite outlast a
		// reload of the menu.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Sound2", Get<UIButton>("soundbt").normalSprite);
		Do("click Menu sound_Button");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("Sound", Get<UIButton>("soundbt").normalSprite);
	}

	[Fact]
	public void ExitPanelAndQuit() {
		Do("key Escape");
		Assert.True(Get("panelExit") && !Get("panel1"));
		Do("click Menu Really_Exit_No");
		Assert.True(!Get("panelExit") && Get("panel1"));
		Do("click Menu Exit_Button");
		Assert.True(Get("panelExit") && !Get("panel1"));
		Assert.Contains("The game quits", Do("click Menu Really_Exit"));
	}

	[Fact]
	public void LinksOpenTheirUrls() {
		string said = Do("click Menu More_Button", "click Menu Rate_Button", "click Menu PressedPrivacyBtn");
		// Each of the three buttons must print its own distinct http or https URL on a line of its
		// own.
		Assert.Equal(3, Regex.Matches(said, "^Opening URL https?://\\S+$", RegexOptions.Multiline).Cast<Match>().Select(m => m.Value).Distinct().Count());
	}

	[Fact]
	public void SpinnerStepsThenLoadsTheLevelOnce() {
		// "load Loading" builds the spinner at the end of its frame, so the three frames of "run
		// 0.06" are its first. After them it is turned 40 degrees about z and is 0.011 along x,
		// and AllLevels has not loaded yet.
		Assert.DoesNotContain("AllLevels", Do("load Loading", "run 0.06"));
		Transform spin = Get("spinPannel").transform;
		Assert.Equal(Quaternion.Euler(0, 0, 40).z, spin.rotation.z, 4);
		Assert.Equal(0.011f, spin.position.x, 4);
		// 24 more frames bring the rotation back to identity and x to 0.012.
		Do("run 0.48");
		Assert.Equal(Quaternion.identity, spin.rotation);
		Assert.Equal(0.012f, spin.position.x, 4);
		// Over the next 50 frames the level must load exactly once, not once per frame.
		Assert.Single(Regex.Matches(Do("run 1"), "Loading level AllLevels"));
	}

	[Fact]
	public void PreloadLoadsTheLevelsAtOnce() {
		Assert.Contains("Loading level AllLevels", Do("load Preload", "run 0.02"));
		Assert.Equal("AllLevels", Application.loadedLevelName);
	}

	[Fact]
	public void EachLevelStartsWithItsBriefingThenPlays() {
		// Enemy targets per level; currEnemyHealth is expected at 100 per target, 800 for level 4,
		// for example.
		int[] targets = { 1, 3, 5, 8, 1 };
		List<string> briefings = new List<string>();
		GameUI ui = null;
		for (int level = 1; level <= 5; level++) {
			ui = Play(level);
			Assert.Equal("Level" + level, ui.levelLabel.text);
			Assert.Equal(ui.bulletLimit[level - 1].ToString(), ui.bulletLimitLabel.text);
			Assert.Equal(ui.missileLimit[level - 1].ToString(), ui.missileLimitLabel.text);
			Assert.True(ui.levels[level - 1].activeSelf && ui.otherAudioSource.isPlaying);
			Assert.False(ui.Every_Panel.activeSelf || ui.pauseButton.activeSelf || ui.cMainCamera.activeSelf || ui.bulletButton.activeSelf);
			Assert.Equal(targets[level - 1] * 100, GlobalScripts.currEnemyHealth);
			// Only level 5 starts with the bullet button's collider off.
			Assert.Equal(level != 5, ui.bulletButton.collider.enabled);
			briefings.Add(ui.uiLabel_other.text);
		}
		Assert.Equal(5, briefings.Distinct().Count());

		// 755 frames: past the briefing and into play.
		Do("run 15.1");
		Assert.Equal(GlobalScripts.GameState.GamePlaying, GlobalScripts.gameState);
		Assert.False(ui.otherAudioSource.isPlaying || ui.sprite_logo.activeSelf || ui.bulletButton.activeSelf);
		Assert.True(ui.Every_Panel.activeSelf && ui.radarSystem.activeSelf && ui.telescope.activeSelf && ui.cMainCamera.activeSelf);
		// The weapon buttons show only after landingBoxFlag is cleared.
		Do("set GlobalScripts.landingBoxFlag false", "run 0.02");
		Assert.True(ui.bulletButton.activeSelf && ui.missileButton.activeSelf);
	}

	[Fact]
	public void ClockCountsDownWarnsAndEndsInDefeat() {
		GameUI ui = Play(1);
		// 8725 frames into level 1, whose limit the host sets to 180 s.
		Do("run 174.5");
		Assert.Equal("00:20", ui.timeUILabel.text);
		// Between 00:20 and 00:00 the label fades and the warning sound plays three times.
		string warned = Do("run 13");
		Assert.Equal("00:07", ui.timeUILabel.text);
		Assert.True(ui.timeUILabel.color.a < 1);
		warned += Do("run 8");
		Assert.Equal(3, Regex.Matches(warned, "Sound timeAudioSource plays").Count);
		Assert.Equal("00:00", ui.timeUILabel.text);
		Assert.True(ui.Dead_Panel.activeSelf);
	}

	[Fact]
	public void HealthBarsFollowDamage() {
		GameUI ui = Play(1);
		// 75 damage shows as a bar 0.75 full; 150 enemy health out of 3 targets × 100 shows as
		// 0.5.
		Do("set GlobalScripts.damage_player 75", "run 0.02");
		Assert.Equal(0.75f, ui.player_healthbar.fillAmount, 4);
		Do("set GlobalScripts.initEnemyCount 3", "set GlobalScripts.currEnemyHealth 150", "click GameUIManager enemyHealth");
		Assert.Equal(0.5f, ui.enemy_healthbar.fillAmount, 4);
	}

	[Fact]
	public void PauseFreezesAndResumeRestores() {
		GameUI ui = Play(2);
		// Paused, timeScale is 0, so each frame adds no game time and the 100 frames of "run 2"
		// leave the clock as it was.
		Do("run 15.1", "click GameUIManager StopFunc", "run 0.02");
		string clock = ui.timeUILabel.text;
		Do("run 2");
		Assert.Equal(clock, ui.timeUILabel.text);
		Assert.True(ui.Pause_Panel.activeSelf && GlobalScripts.focusShowflag);
		Assert.Equal(ui.uiLabel_other.text, ui.berifLabel.text);
		Assert.False(ui.Every_Panel.activeSelf || ui.Speed_Panel.activeSelf || ui.telescope.activeSelf);
		Assert.False(Get<PlayerController>("PlayerController").Active);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Time.timeScale);

		Do("click GameUIManager Resume_Button", "run 0.02");
		Assert.False(ui.Pause_Panel.activeSelf || GlobalScripts.focusShowflag);
		Assert.True(ui.Every_Panel.activeSelf && ui.Speed_Panel.activeSelf && ui.telescope.activeSelf);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<PlayerController>("PlayerController").Active);

		// Replay from the pause panel: the level loads again, with time and sound back.
		Do("click GameUIManager StopFunc", "run 0.02");
		// Replay loads the level again within 55 frames and must undo the pause's timeScale 0 and
		// volume 0.
		Assert.Contains("Loading level AllLevels", Do("click GameUIManager Replay_Button", "run 1.1"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DefeatShowsTheDeadPanelAndItsButtonsLoad() {
		// Each button is tried from a fresh start of level 3, and none may change the stored level
		// index 2.
		foreach (var (button, scene) in new[] { ("Replay_Button", "Loading"), ("Main_Button", "LevelSelect"), ("Menu_Button", "LevelSelect") }) {
			GameUI ui = Play(3);
			Do("run 15.1", "click GameUIManager GameOver", "run 0.02");
			Assert.True(ui.deadCamera.activeSelf && ui.Dead_Panel.activeSelf);
			Assert.False(ui.Every_Panel.activeSelf || ui.cMainCamera.activeSelf || ui.telescope.activeSelf);
			Do("click GameUIManager " + button, "run 0.02");
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(2, GlobalScripts.CurrLevelIndex);
		}
	}

	[Fact]
	public void VictoryOpensTheNextLevel() {
		GameUI ui = Play(1);
		// Winning stops time, shows the success panel and moves the index on to the next level.
		// Next_Level then needs two frames: one to load the level and one to start it.
		Do("set GlobalScripts.Levelsuccesflag true", "run 0.02");
		Assert.Equal(0, Time.timeScale);
		Assert.True(ui.Succes_Panel.activeSelf);
		Assert.Equal(1, GlobalScripts.CurrLevelIndex);
		Do("click GameUIManager Next_Level", "run 0.04");
		Assert.Equal("Level2", Get<GameUI>("GameUIManager").levelLabel.text);
		// The win is saved as level_num 1, which opens the first two levels in the menu.
		Assert.Equal(1, PlayerPrefs.GetInt("level_num"));
		Do("load LevelSelect", "click Menu Play_Button");
		Assert.Equal("Level1 Level2 LevelL3 LevelL4 LevelL5", Sprites());

		// On the last level the final panel takes the place of the success panel, and the index
		// stays at 4.
		ui = Play(5);
		Do("set GlobalScripts.Levelsuccesflag true", "run 0.02");
		Assert.True(ui.LastCompleate_Panel.activeSelf && !ui.Succes_Panel.activeSelf);
		Assert.Equal(4, GlobalScripts.CurrLevelIndex);
	}

	[Fact]
	public void HudSignalsFollowTheFlags() {
		GameUI ui = Play(1);
		Do("set GlobalScripts.weapOkLocked true", "set GlobalScripts.changGGFlag true", "set GlobalScripts.landingBoxFlag false", "run 0.02");
		Assert.True(ui.lockedLabel.activeSelf && ui.double_collider.activeSelf && GlobalScripts.autoFalg);
		Assert.False(ui.parkking_up.activeSelf);
		Do("set GlobalScripts.weapOkLocked false", "set GlobalScripts.landingBoxFlag true", "set GlobalScripts.LevelTargetCount 0",
			"set GameUIManager.GameUI.levelAirPlaneCount 1", "run 0.02");
		Assert.False(ui.lockedLabel.activeSelf || ui.double_collider.activeSelf || GlobalScripts.autoFalg);
		Assert.True(ui.parkking_up.activeSelf && ui.parkking_down.activeSelf);
	}

	[Fact]
	public void GunSoundsPlayAndStop() {
		GameUI ui = Play(1);
		// The number after the method name is converted by the host to the method's parameter
		// type.
		Assert.Contains("Sound SoundGun3 plays", Do("click GameUIManager SoundFunc 2"));
		Assert.True(ui.audio.isPlaying);
		Assert.Contains("Sound SoundGun3 stops", Do("click GameUIManager StopSoundFunc 2"));
		Assert.False(ui.audio.isPlaying);
	}

	[Fact]
	public void RingCourseSignsPointsAndCountsPasses() {
		GameUI ui = Play(1);
		// Over the first frames, the signing ring's indicator alpha keeps changing while the next
		// ring's stays 0.
		Do("run 0.1");
		float alpha = Get<Renderer>("Ring1Indicator").material.color.a;
		Do("run 0.1");
		Assert.NotEqual(alpha, Get<Renderer>("Ring1Indicator").material.color.a);
		Assert.Equal(0, Get<Renderer>("Ring2Indicator").material.color.a);

		// With Ring1 marked not visible, the arrow turns toward it. Ring1 is at (0, 50, 200),
		// straight ahead on x, so forward.x stays 0 and forward's y/z ratio equals that of the
		// offset to the ring.
		Do("set Ring1.Renderer.isVisible false", "run 0.04");
		Transform arrow = Get("ringIndicateArrow").transform;
		Vector3 toRing = Get("Ring1").transform.position - arrow.position;
		Vector3 forward = arrow.forward;
		Assert.Equal(toRing.y / toRing.z, forward.y / forward.z, 4);
		Assert.True(forward.z > 0 && Math.Abs(forward.x) < 1e-4);
		Do("set Ring1.Renderer.isVisible true", "run 0.04");
		// Hidden again, the arrow is inactive, so Find no longer sees it.
		Assert.Null(Get("ringIndicateArrow"));

		int targets = GlobalScripts.LevelTargetCount;
		// A ring passed out of turn is ignored: Ring2Collision stays and the target count is
		// unchanged.
		Do("enter Ring2Collision Player", "run 0.04");
		Assert.NotNull(Get("Ring2Collision"));
		Assert.Equal(targets, GlobalScripts.LevelTargetCount);
		Do("enter Ring1Collision Player", "run 0.04");
		Assert.Null(Get("Ring1"));
		Assert.True(Get<RingSign>("Ring2").signing);
		// Passing Ring2 and then Ring3 ends the course: three targets down in all, with the pass
		// sound only once across these two passes.
		string passes = Do("enter Ring2Collision Player", "run 0.04", "enter Ring3Collision Player", "run 0.04");
		Assert.Null(Get("Ring3"));
		Assert.Equal(targets - 3, GlobalScripts.LevelTargetCount);
		Assert.Equal(1, ui.ringsRemaining);
		Assert.Single(Regex.Matches(passes, "Sound ringPassedSound plays"));
	}

	[Fact]
	public void RingPickupRaisesItsFlag() {
		Play(1);
		Do("enter ringTonGua Player");
		Assert.True(Get<OtherScripts>("OtherScripts").ringTonguaFlag);
		Assert.Null(Get("ringTonGua"));
	}

	[Fact]
	public void CrashOnLandFailsTheMission() {
		GameUI ui = Play(1);
		// A contact with a Scene-tagged partner doesn't destroy the player; only the Land tag
		// does.
		Do("enter LandCollitionDead Scene", "run 0.02");
		Assert.NotNull(Get("Player"));
		Assert.False(ui.Dead_Panel.activeSelf);
		Do("enter LandCollitionDead Land", "run 0.02");
		Assert.Null(Get("Player"));
		// The crash effect is an Instantiate copy, which the engine names with "(Clone)".
		Assert.NotNull(Get("Effect(Clone)"));
		Assert.Equal(0, ui.player_healthbar.fillAmount);
		Assert.True(ui.Dead_Panel.activeSelf && ui.deadCamera.activeSelf);
	}

	[Fact]
	public void LandingAndZoneFlags() {
		Play(1);
		// Leaving the box and a hit from a Scene-tagged object both leave the flag false; only a
		// hit with the player sets it.
		Do("leave LandBox Player", "hit LandBox Scene");
		Assert.False(GlobalScripts.landingBoxFlag);
		Do("hit LandBox Player", "enter island Player");
		Assert.True(GlobalScripts.landingBoxFlag);
		Assert.False(GlobalScripts.island_flag);
		// After one frame landdingfind stands at the position just given to Landingpos.
		Do("set Landingpos.Transform.position 4,5,6", "enter landdingfind LandScene", "exit landdingfind LandScene", "run 0.02");
		Assert.Equal(new Vector3(4, 5, 6), Get("landdingfind").transform.position);
		Assert.True(GlobalScripts.altalixwater_Flag && GlobalScripts.landdingfindFlag && GlobalScripts.landdingfindFlagExit);
		Do("enter landsc Player", "enter island DeadCollider", "hit hitcollision Scene", "enter groundtrigger Scene");
		Assert.True(GlobalScripts.ussflag && GlobalScripts.island_flag && GlobalScripts.timebombflag);
		// groundtrigger counts contacts in a static field: one after the enter, zero after the
		// exit.
		Assert.Equal(1, groundtrigger.triggered);
		Do("exit groundtrigger Scene", "exit weelquickOpen Player");
		Assert.Equal(0, groundtrigger.triggered);
		weelquickOpen wheels = Get<weelquickOpen>("weelquickOpen");
		Assert.False(GlobalScripts.weelOpenflag || wheels.weel_landing_anable_flag || wheels.ff);
	}

	[Fact]
	public void ContactEffectsFollowTheirTags() {
		Play(1);
		Assert.Equal("wheelwheel", Do("hit wheelcll wheel", "hit wheelcll Land").Trim());
		ParticleSystem particles = Get<ParticleSystem>("patcl");
		// The particles advance only on contact with Land, by 1 through this engine's Simulate.
		Do("hit startlandHit Scene");
		Assert.Equal(0, particles.time);
		Do("hit startlandHit Land");
		Assert.Equal(1, particles.time);
	}

	[Fact]
	public void FollowersAndRulerGauge() {
		Play(1);
		// After one frame, SkyDompos copies Cmapos's position and tarwater copies campos's with y
		// set to 0. A ruler angle of 51 puts the ruler at 480, an angle of 0 puts it at 580, and
		// the angle is then raised to 1.
		Do("set Cmapos.Transform.position 1,2,3", "set campos.Transform.position 5,7,9", "set GlobalScripts.ruler_rot_Z 51", "run 0.02");
		Assert.Equal(new Vector3(1, 2, 3), Get("SkyDompos").transform.position);
		Assert.Equal(new Vector3(5, 0, 9), Get("tarwater").transform.position);
		Assert.Equal(480, Get("ruler").transform.localPosition.y);
		Do("set GlobalScripts.ruler_rot_Z 0", "run 0.02");
		Assert.Equal(580, Get("ruler").transform.localPosition.y);
		Assert.Equal(1, GlobalScripts.ruler_rot_Z);
	}

	[Fact]
	public void SubmarineDivesAndSurfaces() {
		Play(1);
		GameObject sub = Get("jamsuDo");
		// Seconds from the start and whether the submarine is up then: the first wait up is
		// UpTime (5 s), the later ones 20 s.
		foreach (var (at, up) in new[] { (0.5f, false), (7.5f, true), (12f, false), (19f, true), (35f, true), (38f, false) }) {
			// Runs up to each checkpoint time. Time.time counts from Host.Start, so the menu's
			// frames are included, and the number is written in the invariant culture so the host
			// can parse it.
			Do("run " + (at - Time.time).ToString(System.Globalization.CultureInfo.InvariantCulture));
			Assert.Equal(up, sub.collider.enabled);
			Assert.Equal(up, Get("canon") != null && Get("waterSplash") != null);
			Assert.Equal(up, sub.transform.localPosition.y > -1);
		}
	}

	[Fact]
	public void BombLeavesItsParentAndFlies() {
		Play(1);
		Transform bomb = Get("bombbulldet").transform;
		// The bomb leaves the bomber as soon as it starts.
		Assert.Null(bomb.parent);
		Vector3 start = bomb.position;
		Do("run 0.1");
		Vector3 moved = bomb.position - start;
		// Five frames move it 3 units along a forward tilted 30 degrees down: y = -3 × sin 30° =
		// -1.5 and z = 3 × cos 30° ≈ 2.598.
		Assert.Equal(-1.5f, moved.y, 3);
		Assert.Equal(2.598f, moved.z, 3);
		Do("run 1");
		float y = bomb.position.y;
		Do("run 0.1");
		// Once at or below 0, the bomb stays put.
		Assert.True(y <= 0 && y == bomb.position.y);
	}

	[Fact]
	public void CameraAndItsListenerAreEnabled() {
		Play(1);
		// The host adds both components disabled, so audioacces must enable them.
		Assert.True(Get<Camera>("audioacces").enabled && Get<AudioListener>("audioacces").enabled);
	}

	[Fact]
	public void HostSaysWhyACommandFailsAndGoesOn() {
		string said = Do("fly", "click Nowhere Play_Button", "click Menu Fly", "set GlobalScripts.nothing 1", "load Moon", "run");
		// One line each: an unknown command, no active object, no such method, no such member, the
		// engine's refusal of an unknown level, and a missing argument.
		Assert.Equal(6, said.Trim().Split('\n').Length);
		Do("click Menu Play_Button");
		// The host carries on after the failures: the menu still answers.
		Assert.NotNull(Get("panel2"));
	}
}

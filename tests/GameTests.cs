/*
 * Plays the game through the example host's scenes and checks each of its jobs, one test at a
 * time. The constructor sends console output into a buffer so that log and OpenURL lines can be
 * searched. It also resets the static state a previous test leaves behind. Tests drive the scenes
 * with Engine.Load, Program.Run commands, Program.Wait and single frames of Program.Step, then
 * read objects back by name. Play opens the play scene past its briefing for tests that begin in
 * play.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, each through the example's own scenes, played with the stand-in's
/// frames and the example's commands.
/// </summary>
public class GameTests {

	readonly StringWriter log = new StringWriter ();

	static GameTests()
	{
		// Runs once for the whole run: Engine.Scenes is static, and each AddScenes call appends
		// three more entries.
		Program.AddScenes ();
	}

	public GameTests()
	{
		Console.SetOut (log);
		// These values live in statics that outlive a test, so each test starts from an empty
		// save, full speed, level 0, no sky choice and no skybox.
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		LockingManagement.LevelNumber = 0;
		MenuMaster.EnvironmentNo = 0;
		RenderSettings.skybox = null;
	}

	static void Frame()
	{
		Engine.Frame (Program.Step);
	}

	static bool Active(string name)
	{
		// GameObject.Find returns null for a missing or inactive object, and the implicit bool
		// turns null into false.
		return GameObject.Find (name);
	}

	static T Get<T>(string name)
	{
		// Throws if no active object has the name, which fails the test.
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Opens the play scene at the level, as the menu leaves it, and taps continue.
	/// </summary>
	static GameMaster Play(int level)
	{
		LockingManagement.LevelNumber = level;
		Engine.Load (2);
		// Run plays one frame after the tap, so play is already under way when this returns.
		Program.Run ("click GameMaster ClickHereToContinue");
		return Get<GameMaster> ("GameMaster");
	}

	[Fact]
	public void SplashOpensTheMenuAfterFourSecondsNotBefore()
	{
		Engine.Load (0);
		// 3.9 s is 195 frames of 0.02 s. The next 0.2 s brings the total to 205 frames, or 4.1 s.
		// A load asked for during a frame happens at that frame's end.
		Program.Wait (3.9f);
		Assert.Equal (0, Application.loadedLevel);
		Program.Wait (0.2f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("screen Main Menu", log.ToString ());
	}

	[Fact]
	public void LevelSelectLocksEveryLevelNotSaved()
	{
		Engine.Load (1);
		Frame ();
		Assert.True (Active ("L1"));
		for (int i = 2; i <= 10; i++) {
			Assert.False (Active ("L" + i));
			Assert.True (Active ("Lock" + i));
		}
		PlayerPrefs.SetInt ("L5", 1);
		// The stored int alone changes no object; the next frame is where the menu shows it.
		Frame ();
		Assert.True (Active ("L5"));
		Assert.False (Active ("Lock5"));
	}

	[Fact]
	public void EachLevelButtonShowsLoadingAndOpensPlay()
	{
		string[] numbers = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };
		for (int i = 0; i < 10; i++) {
			Engine.Load (1);
			// LoadingSplash is built active, so its being off here shows the menu scene hides it
			// on start.
			Assert.False (Active ("LoadingSplash"));
			GameObject.Find ("Menu").SendMessage ("LoadLevel" + numbers[i]);
			Assert.Equal (i + 1, LockingManagement.LevelNumber);
			Assert.True (Active ("LoadingSplash"));
			// LoadLevelAsync only records the scene index; Frame loads it at the frame's end.
			Frame ();
			Assert.Equal (2, Application.loadedLevel);
		}
	}

	[Fact]
	public void FreeDriveOpensOnPlayWithNoDestination()
	{
		Engine.Load (1);
		Program.Run ("click Menu LoadFreeDrive");
		Frame ();
		Assert.True (Active ("GamePlayPanel"));
		Assert.False (Active ("MissionDescripionPanel"));
		Assert.False (Active ("Destination"));
		// A frame has run since the play scene loaded, so the range allows a little under 500.
		Assert.InRange (Get<GameMaster> ("GameMaster").TimeLeft, 499, 500);
	}

	[Fact]
	public void BriefingSetsTimeGoalAndTextUntilContinue()
	{
		for (int level = 1; level <= 10; level++) {
			LockingManagement.LevelNumber = level;
			Engine.Load (2);
			// During the briefing the time scale is 0.1, so this second of real time is 50 frames
			// but only 0.1 s of game time.
			Program.Wait (1);
			Assert.Equal (level == 1 ? 60 : 120, Get<GameMaster> ("GameMaster").TimeLeft);
			Assert.Equal (GameObject.Find ("Level" + level).transform.position, GameObject.Find ("Destination").transform.position);
			Assert.StartsWith ("Level No# " + level + " ", Get<Text> ("MissionText").text);
			Assert.True (Active ("MissionDescripionPanel"));
			Assert.False (Active ("MapCamera"));
			Assert.Equal (0.1f, Time.timeScale);
		}
		Program.Run ("click GameMaster ClickHereToContinue");
		Assert.True (Active ("GamePlayPanel"));
		Assert.True (Active ("MapCamera"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsThenGameOverWinsOverAnyPanel()
	{
		GameMaster game = Play (2);
		// The click's frame plus 69 more make 70 frames, or 1.4 s at time scale 1. That leaves
		// 118.6 of 120 s, which the assert expects as 01:58.
		Program.Wait (1.38f);
		Assert.Equal ("01:58", Get<Text> ("TimerText").text);
		// 0.03 s lasts under two frames at full speed, so 0.1 s of waiting runs the timer out.
		game.TimeLeft = 0.03f;
		Program.Wait (0.1f);
		Assert.True (Active ("GameOverPanel"));
		Assert.False (Active ("GamePlayPanel"));
		// A request for the level-complete panel after game over must not replace it.
		game.PanelName = "LevelCompletPanel";
		Frame ();
		Assert.True (Active ("GameOverPanel"));
		Assert.False (Active ("LevelCompletPanel"));
	}

	[Fact]
	public void PauseTurnsSteeringOffAndResumeReturnsOnlyFromPause()
	{
		GameMaster game = Play (1);
		Program.Run ("click GameMaster Steering");
		Program.Run ("click GameMaster TitltControl");
		Program.Run ("click GameMaster PausedHere");
		Assert.Equal ((false, false), (game.CarController.useAccelerometerForSteer, game.CarController.steeringWheelControl));
		Assert.True (Active ("PausePanel"));
		Assert.Equal (0.2f, Time.timeScale);
		Program.Run ("click GameMaster Resume");
		Assert.True (Active ("GamePlayPanel"));
		Assert.Equal (1, Time.timeScale);
		// Resume must bring back play only from the pause panel, not from a game-over screen.
		game.PanelName = "GameOverPanel";
		Frame ();
		Program.Run ("click GameMaster Resume");
		Assert.True (Active ("GameOverPanel"));
	}

	[Fact]
	public void SettingsSlideInOnlyDuringPlay()
	{
		GameMaster game = Play (1);
		Animator setting = Get<Animator> ("Setting");
		Program.Run ("click GameMaster SettingClicked");
		Assert.Equal ("settingpanel", setting.state);
		Assert.False (Active ("MapCamera"));
		Program.Run ("click GameMaster SettingBackClicked");
		Assert.Equal ("settingpnelback 1", setting.state);
		Assert.True (Active ("MapCamera"));
		Program.Run ("click GameMaster PausedHere");
		game.Setting.SetActive (true);
		Program.Run ("click GameMaster SettingClicked");
		Assert.Equal ("settingpnelback 1", setting.state);
		Program.Run ("click GameMaster Resume");
		game.PanelName = "GameOverPanel";
		Frame ();
		Program.Run ("click GameMaster SettingClicked");
		Assert.Equal ("settingpnelback 1", setting.state);
	}

	[Fact]
	public void RestartReloadsMenuBackLeavesAndStoreLinksOpen()
	{
		GameMaster first = Play (1);
		Program.Wait (1);
		Program.Run ("click GameMaster Restart");
		Assert.Equal (2, Application.loadedLevel);
		Assert.NotSame (first, Get<GameMaster> ("GameMaster"));
		Assert.Equal (60, Get<GameMaster> ("GameMaster").TimeLeft);
		Program.Run ("click GameMaster RateUs");
		Program.Run ("click GameMaster GameAssaultCommando");
		// Each OpenURL prints one line, so the two store buttons must print two different links.
		string[] urls = log.ToString ().Split ('\n').Where (l => l.StartsWith ("OpenURL ")).ToArray ();
		Assert.Equal (2, urls.Distinct ().Count ());
		Assert.All (urls, url => Assert.Matches (@"^OpenURL https://\S+/store/apps/details\?id=\S+$", url));
		Program.Run ("click GameMaster MenuBack");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void GoalCompletesTheLevelForThePlayerOnlyAndUnlocksTheNext()
	{
		// Less time left than the finish takes: the timer must stop at the goal.
		Play (3).TimeLeft = 5;
		// The goal's own collider is not the player, so this contact must start nothing.
		Program.Run ("enter Destination Destination");
		Program.Wait (1.1f);
		Assert.False (Active ("FinishCamera"));
		Rigidbody truck = Get<Rigidbody> ("Truck");
		truck.velocity = new Vector3 (5, 0, 0);
		Program.Run ("enter Destination Truck");
		// The finish camera comes on between 0.9 s and 1.1 s after the player reaches the goal.
		Program.Wait (0.9f);
		Assert.False (Active ("FinishCamera"));
		Program.Wait (0.2f);
		Assert.True (Active ("FinishCamera"));
		Assert.False (Get<Camera> ("MainCamera").enabled);
		Assert.Equal (new Vector3 (0, 0, 0), truck.velocity);
		Program.Wait (0.5f);
		Assert.False (Active ("Afx"));
		Assert.False (Active ("LevelCompletPanel"));
		// The completion panel appears only about 10.6 s after the truck's contact.
		Program.Wait (9.5f);
		Assert.True (Active ("LevelCompletPanel"));
		Program.Run ("click GameMaster MenuBack");
		// The click's frame loads the menu at its end; this extra frame lets the menu unlock level
		// 4 from the saved progress.
		Frame ();
		Assert.True (Active ("L4"));
		Assert.False (Active ("Lock4"));
	}

	[Fact]
	public void SteeringModesSetTheControllerFlags()
	{
		RCCCarControllerV2 car = Play (1).CarController;
		Assert.Equal ((false, false), (car.useAccelerometerForSteer, car.steeringWheelControl));
		Program.Run ("click GameMaster Steering");
		Assert.Equal ((false, true), (car.useAccelerometerForSteer, car.steeringWheelControl));
		Program.Run ("click GameMaster TitltControl");
		Assert.Equal ((true, false), (car.useAccelerometerForSteer, car.steeringWheelControl));
		Program.Run ("click GameMaster MobileInput");
		Assert.Equal ((false, false), (car.useAccelerometerForSteer, car.steeringWheelControl));
	}

	[Fact]
	public void TruckColourWaitsWhileTheSettingIsClosed()
	{
		Engine.Load (1);
		Material body = Get<InventoryManager> ("Menu").Truck_Body;
		foreach (var (name, colour) in new[] { ("Red", Color.red), ("Green", Color.green), ("Blue", Color.blue), ("Yellow", Color.yellow) }) {
			Program.Run ("click Menu " + name + "TruckActive");
			Assert.Equal (colour, body.color);
		}
		GameObject setting = GameObject.Find ("TruckSetting");
		setting.SetActive (false);
		// With TruckSetting inactive, the tap must leave the colour as it was.
		Program.Run ("click Menu RedTruckActive");
		Assert.Equal (Color.yellow, body.color);
		setting.SetActive (true);
		// One frame after the setting reopens, the pending red is applied.
		Frame ();
		Assert.Equal (Color.red, body.color);
	}

	[Fact]
	public void MenuSkyChoiceSetsSkyboxAndSunInPlayAndNoneLeavesThem()
	{
		foreach (var (button, sky, intensity) in new[] { ("CleanSkyActive", "CleanSky", 1.2f), ("StaryNightActive", "StaryNight", 0.4f), ("DuskActive", "Dusk", 0.4f) }) {
			Engine.Load (1);
			Program.Run ("click Menu " + button);
			// MenuMaster.EnvironmentNo is static, so the choice made in the menu carries into the
			// play scene.
			Play (1);
			Assert.Equal (sky, RenderSettings.skybox.name);
			Assert.Equal (intensity, Get<Light> ("Sunlight").intensity);
		}
		// With no choice made, the skybox stays empty and the light keeps its default intensity of
		// 1.
		MenuMaster.EnvironmentNo = 0;
		RenderSettings.skybox = null;
		Play (1);
		Assert.Null (RenderSettings.skybox);
		Assert.Equal (1, Get<Light> ("Sunlight").intensity);
	}

	[Fact]
	public void MenuCameraCirclesTheTruckAtItsSpeed()
	{
		Engine.Load (1);
		Program.Wait (3);
		Vector3 position = GameObject.Find ("MenuCamera").transform.position;
		// 30 degrees a second for 3 s is a quarter turn about the vertical axis through the truck
		// at the origin. By RotateAround's formula this takes (0, 2, -10) to (-10, 2, 0).
		Assert.Equal (-10, position.x, 2);
		Assert.Equal (2, position.y, 2);
		Assert.Equal (0, position.z, 2);
	}

	[Fact]
	public void MapCameraFollowsTheTruck()
	{
		Play (1);
		// Run plays a frame after the move, and in that frame the map camera takes the truck's
		// position.
		Program.Run ("move Truck 5 0 7");
		Assert.Equal (new Vector3 (5, 0, 7), GameObject.Find ("MapCamera").transform.position);
	}
}

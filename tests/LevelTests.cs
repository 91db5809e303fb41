/*
 * Tests the driving level end to end: each test builds it with Level or Drive from the Play base,
 * then sends host command strings through Run. Some tests search the printed output that Run
 * returns, and all check active flags, texts and vehicle inputs on objects found by name.
 * PlayerPrefs, Time.timeScale, Input.acceleration and Advertisement.ready live outside the scene,
 * so a test sets them before the step that reads them.
 */
using EVP;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

public class LevelTests : Play {
	[Fact]
	public void LevelSetsTheRingGoalFromLevelnoAndShowsCash() {
		// Cash is read from PlayerPrefs when the level is built, so it must be set before Level.
		PlayerPrefs.SetInt ("cash", 700);
		Level (3);
		Assert.True (Obj ("ObjectiveDialog").activeSelf);
		Assert.Equal ("Pick 13 STAR RINGS to complete the level!", Get<Text> ("ObjText").text);
		Assert.Equal ("0 / 13", Get<Text> ("CoinText").text);
		Assert.Equal ("700", Get<Text> ("CashText").text);
		// levelno is set before the restart that reads it; at 16 the ring goal is 0, giving "0 /
		// 0".
		PlayerPrefs.SetInt ("levelno", 16);
		// The wait after a restart gives the reload its frames, because LoadLevel takes effect at
		// the end of a frame and the new scene's Start runs on the next.
		Run ("GameControl.RestartButtonClicked RestartButton", "wait 0.1");
		Assert.False (Obj ("ObjectiveDialog").activeSelf);
		Assert.Equal ("0 / 0", Get<Text> ("CoinText").text);
	}

	[Fact]
	public void VehicleIsShownFollowedAndHandedToTheControls() {
		Level ();
		GameObject car = Obj ("Car");
		Assert.True (car.activeSelf);
		Assert.Same (car.transform, Get<AutoCam> ("CameraRig").m_Target);
		GameControl control = Get<GameControl> ("GameControl");
		Assert.Same (Obj ("backlights"), control.backlights);
		Assert.Same (Obj ("carsignals"), control.carsignals);
		Run ("GameControl.RaceButtonPressed");
		Assert.Equal (1f, car.GetComponent<VehicleStandardInput> ().forwardInput);
	}

	[Fact]
	public void ControlChoiceStartsTheCountdownAndTiltSteers() {
		Level ();
		Run ("GameControl.objectiveok", "wait 1");
		Assert.False (Obj ("ObjectiveDialog").activeSelf);
		Assert.True (Obj ("ControlDialog").activeSelf);
		// After the objective is confirmed, the clock is still blank; it starts only once a
		// control is chosen.
		Assert.Equal ("", Get<Text> ("TimeText").text);
		Run ("GameControl.ButtonControl ButtonsButton", "wait 1");
		Assert.False (Obj ("ControlDialog").activeSelf);
		Assert.True (Obj ("SteerControls").activeSelf);
		Assert.Equal ("09 : 57", Get<Text> ("TimeText").text);
		Run ("GameControl.TiltControl TiltButton", "tilt 0.5");
		Assert.False (Obj ("SteerControls").activeSelf);
		// The tilt command sets the device tilt, which here steers directly: 0.5 becomes
		// steerInput 0.5.
		Assert.Equal (0.5f, Get<VehicleStandardInput> ("Car").steerInput);
		// Input.acceleration is static, so it is reset here.
		Run ("tilt 0");
	}

	[Fact]
	public void GearAlternatesAndTheAcceleratorReadsTheShownIndicator() {
		Drive ();
		VehicleStandardInput input = Get<VehicleStandardInput> ("Car");
		// After one gear press the accelerator feeds reverseInput instead of forwardInput.
		Run ("GameControl.GearPress", "GameControl.RaceButtonPressed");
		Assert.True (Obj ("GearReverse").activeSelf);
		Assert.False (Obj ("GearDrive").activeSelf);
		Assert.Equal (0f, input.forwardInput);
		Assert.Equal (1f, input.reverseInput);
		Run ("GameControl.RaceButtonReleased", "GameControl.GearPress", "GameControl.RaceButtonPressed");
		Assert.True (Obj ("GearDrive").activeSelf);
		Assert.Equal (1f, input.forwardInput);
		Assert.Equal (0f, input.reverseInput);
		Run ("GameControl.RaceButtonReleased");
		Assert.Equal (0f, input.forwardInput);
	}

	[Fact]
	public void SteeringButtonsSteerAndScale() {
		Drive ();
		VehicleStandardInput input = Get<VehicleStandardInput> ("Car");
		Run ("GameControl.LeftButtonPressed LeftButton");
		Assert.Equal (-1f, input.steerInput);
		// A pressed button shrinks to 0.8 scale, and releasing it restores 1.
		Assert.Equal (0.8f, Obj ("LeftButton").transform.localScale.x);
		Run ("GameControl.LeftButtonReleased LeftButton", "GameControl.RightButtonPressed RightButton");
		Assert.Equal (1f, Obj ("LeftButton").transform.localScale.x);
		Assert.Equal (1f, input.steerInput);
		Run ("GameControl.RightButtonReleased RightButton");
		Assert.Equal (0f, input.steerInput);
	}

	[Fact]
	public void BrakeLightsFollowTheBrake() {
		Level ();
		Run ("GameControl.BreakButtonPressed");
		Assert.True (Obj ("backlights").activeSelf);
		Run ("GameControl.BreakButtonReleased");
		Assert.False (Obj ("backlights").activeSelf);
	}

	[Fact]
	public void SignalsBlinkFreezeWhenPausedAndASecondPressSwitchesThemOff() {
		Level ();
		Assert.Contains ("play SignalBlink", Run ("GameControl.leftSignal LeftSignalButton"));
		Assert.True (Obj ("LeftLamp").activeSelf && Obj ("LeftSignalOn").activeSelf);
		// After 0.4 s the lamp and its indicator are in their off phase, which shows the signal
		// blinks.
		Run ("wait 0.4");
		Assert.False (Obj ("LeftLamp").activeSelf || Obj ("LeftSignalOn").activeSelf);
		// While paused, the lamp stays on for the whole 2 s, so the blink is frozen.
		Run ("wait 0.5", "GameControl.PauseButtonClicked PauseButton", "wait 2");
		Assert.True (Obj ("LeftLamp").activeSelf);
		Run ("GameControl.ResumeButtonClicked ResumeButton", "GameControl.leftSignal LeftSignalButton", "wait 1");
		Assert.False (Obj ("LeftLamp").activeSelf || Obj ("LeftSignalOn").activeSelf);
		Run ("GameControl.ParkingSignal ParkingSignalButton");
		Assert.True (Obj ("carsignals").activeSelf && Obj ("LeftLamp").activeSelf && Obj ("RightLamp").activeSelf && Obj ("ParkingSignalOn").activeSelf);
		Run ("wait 0.4");
		Assert.False (Obj ("carsignals").activeSelf);
	}

	[Fact]
	public void HornPlaysAndStops() {
		Level ();
		Assert.Contains ("play Horn", Run ("GameControl.HornBtnClick HornButton"));
		Assert.Contains ("stop Horn", Run ("GameControl.HornBtnOff HornButton"));
	}

	[Fact]
	public void PauseFreezesTimeAndTheDialogsLoadTheRightScene() {
		Drive ();
		Assert.Contains ("ad: ShowInterstitial", Run ("GameControl.PauseButtonClicked PauseButton"));
		string time = Get<Text> ("TimeText").text;
		Run ("wait 2");
		Assert.True (Obj ("PauseDialog").activeSelf);
		// Two seconds of waiting while paused leave the clock text unchanged.
		Assert.Equal (time, Get<Text> ("TimeText").text);
		Run ("GameControl.ResumeButtonClicked ResumeButton");
		Assert.False (Obj ("PauseDialog").activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Run ("GameControl.PauseButtonClicked PauseButton", "GameControl.RestartButtonClicked RestartButton", "wait 1");
		// Time.timeScale is static and outlives the scene reload, so restarting from a paused
		// state must restore it to 1.
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("", Get<Text> ("TimeText").text);
		PlayerPrefs.SetInt ("levelno", 4);
		Run ("GameControl.NextLevelButtonClicked NextLevelButton", "wait 0.1");
		// At levelno 4 the next level's goal is 16 rings.
		Assert.Equal ("0 / 16", Get<Text> ("CoinText").text);
		Assert.Contains ("ad: ShowAppLovin", Run ("GameControl.MainMenuClicked MainMenuButton"));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CrashDialogContinuesOnlyWithAReadyAd() {
		Level ();
		// The crash dialog is shown through the host, and with no ad ready, WatchVideo falls
		// through to the level-failed dialog.
		Run ("CrashDialog.SetActive true", "GameControl.WatchVideo");
		Assert.False (Obj ("CrashDialog").activeSelf);
		Assert.True (Obj ("LevelFailedDialog").activeSelf);
		Run ("GameControl.RestartButtonClicked RestartButton", "wait 0.1", "CrashDialog.SetActive true", "GameControl.Cancel");
		Assert.True (Obj ("LevelFailedDialog").activeSelf);
		// With an ad ready, WatchVideo shows it, closes both dialogs and turns on the helicopter
		// sound.
		Advertisement.ready = true;
		Run ("GameControl.RestartButtonClicked RestartButton", "wait 0.1", "CrashDialog.SetActive true");
		Assert.Contains ("ad: ShowUnityAd", Run ("GameControl.WatchVideo"));
		Assert.False (Obj ("CrashDialog").activeSelf || Obj ("LevelFailedDialog").activeSelf);
		Assert.True (Obj ("HeliSound").activeSelf);
	}

	[Fact]
	public void CountdownRollsOverAndFailsOnceAtZero() {
		Drive ();
		// 57.5 s after driving starts the clock reads "09 : 01", and one more second brings "08 :
		// 58".
		Run ("wait 57.5");
		Assert.Equal ("09 : 01", Get<Text> ("TimeText").text);
		Run ("wait 1");
		Assert.Equal ("08 : 58", Get<Text> ("TimeText").text);
		// 523 s runs well past zero. The clock stays at "00 : 00", the controls are hidden and the
		// level has failed.
		Run ("wait 523");
		Assert.Equal ("00 : 00", Get<Text> ("TimeText").text);
		Assert.False (Obj ("Controls").activeSelf);
		Assert.True (Obj ("LevelFailedDialog").activeSelf);
		// Once hidden, the level-failed dialog isn't shown again during 5 more seconds, so the
		// failure fires only once.
		Run ("LevelFailedDialog.SetActive false", "wait 5");
		Assert.False (Obj ("LevelFailedDialog").activeSelf);
		Assert.Equal ("00 : 00", Get<Text> ("TimeText").text);
	}

	[Fact]
	public void CameraFollowsAndSwitchesViewsWrapping() {
		Level ();
		SmoothFollow1 follow = Get<SmoothFollow1> ("MainCamera");
		// Behind the car at the origin, the camera sits at z -15. The front view's target is at z
		// 3, so the camera moves to -12, keeping the same 15 offset.
		Assert.Equal (-15f, follow.transform.position.z, 3);
		Run ("SmoothFollow1.CamBtn");
		Assert.Same (Obj ("FrontView").transform, follow.target);
		Assert.Equal (-12f, follow.transform.position.z, 3);
		// Two more presses pass the top view and wrap back to the car.
		Run ("SmoothFollow1.CamBtn", "SmoothFollow1.CamBtn");
		Assert.Same (Obj ("Car").transform, follow.target);
		Run ("GameControl.CameraSwitchPressed CamButton");
		Assert.Equal (0.8f, Obj ("CamButton").transform.localScale.x);
		Run ("GameControl.CameraSwitchReleased CamButton");
		Assert.Equal (1f, Obj ("CamButton").transform.localScale.x);
	}

	[Fact]
	public void HeliSliderReturnsToZeroWhenReleased() {
		Level ();
		Get<Slider> ("HeliSlider").value = 0.7f;
		Run ("GameControl.LiftUnPressed");
		Assert.Equal (0f, Get<Slider> ("HeliSlider").value);
	}
}

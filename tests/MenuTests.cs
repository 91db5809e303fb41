/*
 * Drives the main menu and level selection with typed commands, then checks what is visible
 * afterwards: which objects are active, button scale, the loaded scene index, saved prefs, and
 * printed lines for sounds, ads and opened pages. Each test gets a fresh prefs file and a newly
 * started game from the Play constructor, so no test inherits state from another.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void SplashHidesAfterThreeSeconds() {
		// The 2.9 and 0.2 waits straddle three seconds: the splash is still up at 2.9 and gone by
		// 3.1.
		Run ("wait 2.9");
		Assert.True (Obj ("Splash").activeSelf);
		Run ("wait 0.2");
		Assert.False (Obj ("Splash").activeSelf);
	}

	[Fact]
	public void PlayShrinksTheButtonAndLoadsLevelSelection() {
		GameObject play = Obj ("PlayButton");
		// Run returns console output, so the click sound is checked through its printed line;
		// scale 0.8 is the pressed look and scene 1 is level selection.
		Assert.Contains ("play ButtonClick", Run ("MainMenuScipt.PlayClicked PlayButton"));
		Assert.Equal (0.8f, play.transform.localScale.x);
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Obj ("Locks"));
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenTheStorePages() {
		string output = Run ("MainMenuScipt.MoreApps MoreAppsButton", "MainMenuScipt.feedBack FeedbackButton");
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Example+Studio", output);
		Assert.Contains ("open market://details?id=com.example.flying.car.simulator", output);
		Assert.Equal (0.8f, Obj ("MoreAppsButton").transform.localScale.x);
		// Releasing the button restores scale 1, which undoes the 0.8 from the press.
		Run ("MainMenuScipt.buttonUnPress MoreAppsButton");
		Assert.Equal (1f, Obj ("MoreAppsButton").transform.localScale.x);
	}

	[Fact]
	public void ExitDialogShowsWithAnAdHidesAndQuits() {
		Assert.Contains ("ad: ShowChartBoost", Run ("MainMenuScipt.Exit_Show"));
		Assert.True (Obj ("ExitDialog").activeSelf);
		Run ("MainMenuScipt.Exit_No");
		Assert.False (Obj ("ExitDialog").activeSelf);
		// Answering no only hides the dialog and does not quit.
		Assert.False (Engine.quit);
		Run ("MainMenuScipt.Exit_Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LocksShowFromTheUnlockedCount() {
		// With fresh prefs unlocklevelno is 1, so Lock1 is hidden and Lock2 shown; with 3, Lock3
		// is hidden and Lock4 shown.
		Assert.Contains ("ad: ShowChartBoost", Run ("MainMenuScipt.PlayClicked PlayButton", "wait 0.1"));
		Assert.False (Obj ("Lock1").activeSelf);
		Assert.True (Obj ("Lock2").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocklevelno"));
		PlayerPrefs.SetInt ("unlocklevelno", 3);
		// Going back and pressing Play again re-enters level selection, so the lock count is read
		// again.
		Run ("LevelSelectionScript.BackClicked BackButton", "MainMenuScipt.PlayClicked PlayButton", "wait 0.1");
		Assert.False (Obj ("Lock3").activeSelf);
		Assert.True (Obj ("Lock4").activeSelf);
	}

	[Fact]
	public void SelectingALevelFillsTheBarInAboutTwoSecondsThenLoadsIt() {
		// After one second the bar is between 0.4 and 0.6, so it fills in about two seconds; the
		// scene is still 1 at 1.9 s and 2 by 2.2 s.
		Run ("MainMenuScipt.PlayClicked PlayButton", "LevelSelectionScript.LevelSelect 5", "wait 1");
		Assert.Equal (5, PlayerPrefs.GetInt ("levelno"));
		Assert.True (Obj ("Loading").activeSelf);
		Assert.InRange (Get<Image> ("LoadingBar").fillAmount, 0.4f, 0.6f);
		Run ("wait 0.9");
		Assert.Equal (1, Application.loadedLevel);
		Run ("wait 0.3");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void SelectionButtonsSoundScaleAndGoBack() {
		// The lock dialog is switched on directly so its OK button can be pressed and checked.
		Run ("MainMenuScipt.PlayClicked PlayButton", "LockDialog.SetActive true");
		Assert.Contains ("play ButtonClick", Run ("LevelSelectionScript.LockClicked"));
		Run ("LevelSelectionScript.LockDialogeOkBtn LockOkButton", "LevelSelectionScript.Start StartButton");
		Assert.False (Obj ("LockDialog").activeSelf);
		Assert.Equal (0.8f, Obj ("StartButton").transform.localScale.x);
		Run ("LevelSelectionScript.ButtonReleased StartButton");
		Assert.Equal (1f, Obj ("StartButton").transform.localScale.x);
		Run ("LevelSelectionScript.BackClicked BackButton");
		Assert.Equal (0, Application.loadedLevel);
	}
}

/*
 * Plays into a level scene through the Play helpers and checks in-level behaviour over simulated
 * time: a passenger boarding, parking spots and lamps, signal detection, traffic stopping, coin
 * spin, typed text and the radio. Assertions read static game fields and count printed lines with
 * Count, which matches whole lines exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Play {
	[Fact]
	public void PassengerWalksToTheDoorAndBoardsOnce() {
		// Cash starts at 100, so reaching 600 shows one boarding adds 500, both saved and
		// displayed.
		PlayerPrefs.SetInt ("cash", 100);
		Level ();
		// passengerloadcount is static, so it is compared with its value after loading rather than
		// with a fixed number.
		int boarded = checkparking.passengerloadcount;
		string output = Run ("Passenger.SetActive true", "wait 2");
		Assert.Equal (1, Count (output, "play Hurrah"));
		Assert.False (Obj ("Passenger").activeSelf);
		Assert.Equal (600, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("600", Get<Text> ("CashText").text);
		Assert.True (Get<Animation> ("Dollar").isPlaying);
		Assert.Equal (boarded + 1, checkparking.passengerloadcount);
	}

	[Fact]
	public void DropPassengerWalksToChildTwoOfItsParkingSpotFacingIt() {
		Level ();
		Run ("DropPassenger.SetActive true", "wait 0.1");
		Transform drop = Obj ("DropPassenger").transform, spot = Obj ("Parking1Lamp2").transform;
		Vector3 toward = spot.position - drop.position;
		// Forward is compared with the normalised direction to the spot, within 0.01.
		Assert.True ((drop.forward - toward * (1 / toward.magnitude)).magnitude < 0.01f);
		Run ("wait 5");
		Assert.Equal (spot.position, drop.position);
	}

	[Fact]
	public void ParkingShowsDistinctSpotsAndCyclesTheirLamps() {
		Level ();
		// Two of the three spots show, none has a parent, and lastparking is one of them.
		Run ("LevelManager.SetParking 2");
		GameObject[] shown = new[] { "Parking1", "Parking2", "Parking3" }.Select (Obj).Where (g => g.activeSelf).ToArray ();
		Assert.Equal (2, shown.Length);
		Assert.All (shown, g => Assert.Null (g.transform.parent));
		Assert.Contains (LevelManager.lastparking, shown);
		Transform spot = LevelManager.lastparking.transform;
		int[] hidden = new int[5];
		// Samples fall at 0.25, 0.75, 1.25, 1.75 and 2.25 s; Single fails unless exactly one of
		// the first three lamps is off. The hidden index bounces 0,1,2,1,0.
		for (int i = 0; i < 5; i++) {
			Run ("wait " + (i == 0 ? 0.25 : 0.5));
			hidden [i] = Enumerable.Range (0, 3).Single (c => !spot.GetChild (c).gameObject.activeSelf);
		}
		Assert.Equal (new[] { 0, 1, 2, 1, 0 }, hidden);
	}

	[Fact]
	public void SignalAheadIsLoggedOncePerApproachOnEachRay() {
		string output = Level ();
		Assert.Equal (1, Count (output, "ruk jao"));
		Assert.Equal (1, Count (output, "gameover"));
		Transform stop = Obj ("SignalStop").transform;
		// Moving the stop to z 50 and back to 8 starts a new approach, so each message is logged
		// once per approach, not once per frame over the 0.5 s wait.
		stop.position = new Vector3 (0, 0, 50);
		Assert.Contains ("chalta reh", Run ("wait 0.1", "RedLamp.SetActive false", "YellowLamp.SetActive true"));
		stop.position = new Vector3 (0, 0, 8);
		output = Run ("wait 0.5");
		Assert.Equal (1, Count (output, "ready to go"));
		Assert.Equal (1, Count (output, "gameover not"));
		stop.position = new Vector3 (0, 0, 50);
		Run ("YellowLamp.SetActive false");
		stop.position = new Vector3 (0, 0, 8);
		Assert.Equal (1, Count (Run ("wait 0.5"), "gooooooooo"));
	}

	[Fact]
	public void TrafficStopsAtARedLightUntilItGoesDark() {
		Level ();
		Run ("checkSignals.CheckSig TrafficLight", "wait 1");
		Assert.True (checkSignals.StopAtSignal);
		// About half a second after the red lamp goes dark, StopAtSignal clears, and a new check
		// against the dark light leaves it false.
		Run ("RedLamp.SetActive false", "wait 0.52");
		Assert.False (checkSignals.StopAtSignal);
		Run ("checkSignals.CheckSig TrafficLight", "wait 0.1");
		Assert.False (checkSignals.StopAtSignal);
	}

	[Fact]
	public void CoinSpinsEachFrameButNotWhilePaused() {
		Level ();
		Transform coin = Obj ("Coin").transform;
		float z = coin.eulerAngles.z;
		Run ("wait 0.1");
		// In 0.1 s the coin turns 25 degrees, wrapped at 360 and compared to three decimals.
		Assert.Equal ((z + 25) % 360, coin.eulerAngles.z, 3);
		Run ("GameControl.PauseButtonClicked PauseButton");
		z = coin.eulerAngles.z;
		Run ("wait 0.1");
		Assert.Equal (z, coin.eulerAngles.z);
	}

	[Fact]
	public void TypingShowsOneLetterAtATimeAndTypesTheNextMessageWhole() {
		Level ();
		Text text = Get<Text> ("TypingText");
		Run ("TextTyping.StartTyping hello there", "wait 0.35");
		Assert.StartsWith ("he", text.text);
		Assert.InRange (text.text.Length, 2, 4);
		Run ("wait 2", "TextTyping.StartTyping hi", "wait 1");
		// The second message is appended whole to the first, with no clearing in between.
		Assert.Equal ("hello therehi", text.text);
	}

	[Fact]
	public void RadioPlaysTheStationsInTurnThenTheFirstAgain() {
		Level ();
		string output = Run ("GameControl.radiobtn", "GameControl.radiobtn", "GameControl.radiobtn", "GameControl.radiobtn");
		// Four presses give stations 1, 2 and 3, then 1 again; only lines starting with "play
		// Station" are compared.
		Assert.Equal (new[] { "play Station1", "play Station2", "play Station3", "play Station1" }, output.Split ('\n').Where (l => l.StartsWith ("play Station")));
	}
}

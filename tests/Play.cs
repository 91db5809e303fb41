using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the README does, with PlayerPrefs in a fresh file, and plays typed commands.
/// </summary>
public abstract class Play {
	protected Play() {
		PlayerPrefs.file = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");
		Advertisement.ready = false;
		Host.Start ();
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected static string Run(params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string command in commands)
				Host.Command (command);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>Plays from the menu into the level scene for levelno.</summary>
	protected static string Level(int levelno = 3) {
		return Run ("MainMenuScipt.PlayClicked PlayButton", "LevelSelectionScript.LevelSelect " + levelno, "wait 2.5");
	}

	/// <summary>Into the level, past the objective, with button control.</summary>
	protected static void Drive() {
		Level ();
		Run ("GameControl.objectiveok", "GameControl.ButtonControl ButtonsButton");
	}

	protected static GameObject Obj(string name) {
		return Host.Find (name);
	}

	protected static T Get<T>(string name) where T : Component {
		return Host.Find (name).GetComponent<T> ();
	}

	protected static int Count(string output, string line) {
		return output.Split ('\n').Count (l => l == line);
	}
}

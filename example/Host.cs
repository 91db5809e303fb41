// The host's part that Unity plays: loads scene 0, runs frames, and takes typed commands in place of
// touches (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// Starts the game, then reads commands from standard input until input ends or a command makes
	/// the game quit, since Application.Quit sets Engine.quit.
	/// </summary>
	static void Main() {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Start() {
		// buildScene must be set before Load, because Load clears GameObject.all and then calls it
		// to rebuild the scene.
		Engine.buildScene = Scenes.Build;
		Engine.quit = false;
		Time.timeScale = 1;
		Engine.Load (0);
		// This first frame runs every Start and the first Update, so the menu is live before any
		// command arrives.
		Engine.Frame ();
	}

	/// <summary>
	/// Runs one command, then one frame; wait runs frames for that long instead.
	/// </summary>
	public static void Command(string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words [0] == "wait") {
			// Seconds become a frame count at the unscaled frameTime: "wait 1" at 0.02 gives 50
			// frames. While timeScale is 0, those frames still run, but game time does not
			// advance.
			for (int i = (int)Math.Round (Number (words [1]) / Engine.frameTime); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
			return;
		}
		if (words [0] == "tilt")
			Input.acceleration = new Vector3 (Number (words [1]), 0, 0);
		else if (words [0] == "show")
			Show (words.Length > 1 ? words [1] : null);
		else
			Call (words);
		// Every command other than wait is followed by one frame, including an unknown one, so
		// Update sees the change before the next command.
		Engine.Frame ();
	}

	static float Number(string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Unlike GameObject.Find, this also matches inactive objects, so commands can reach hidden
	/// dialogs, as in "CrashDialog.SetActive true".
	/// </summary>
	public static GameObject Find(string name) {
		return GameObject.all.Find (g => g.name == name);
	}

	// Target.Method args: on the scene's component of that type, or on the GameObject of that name.
	static void Call(string[] words) {
		string[] target = words [0].Split ('.');
		// A component whose type name matches wins over an object of that name, and the first
		// match in creation order is taken.
		object obj = GameObject.all.SelectMany (g => g.components).FirstOrDefault (c => c.GetType ().Name == target [0]);
		obj = obj ?? Find (target [0]);
		// A method matches by name and argument count. A method with one string parameter also
		// matches, whatever the number of words.
		MethodInfo method = obj == null || target.Length != 2 ? null : obj.GetType ().GetMethods ().FirstOrDefault (m => m.Name == target [1]
			&& (m.GetParameters ().Length == words.Length - 1 || m.GetParameters ().Length == 1 && m.GetParameters () [0].ParameterType == typeof(string)));
		if (method == null) {
			Console.WriteLine ("no such command: " + string.Join (" ", words));
			return;
		}
		ParameterInfo[] parameters = method.GetParameters ();
		object[] args = new object[parameters.Length];
		for (int i = 0; i < args.Length; i++) {
			Type type = parameters [i].ParameterType;
			// A string parameter gets all the words after the command, joined. A GameObject
			// parameter is looked up by name. Any other type is converted, so "true" becomes a
			// bool for SetActive.
			args [i] = type == typeof(string) ? string.Join (" ", words.Skip (1)) : type == typeof(GameObject) ? Find (words [i + 1]) : Convert.ChangeType (words [i + 1], type, CultureInfo.InvariantCulture);
		}
		try {
			method.Invoke (obj, args);
		} catch (TargetInvocationException e) {
			Engine.Report (e.InnerException);
		}
	}

	static void Show(string name) {
		if (name == null) {
			foreach (GameObject g in GameObject.all.Where (g => g.transform.parent == null))
				Print (g, "");
			return;
		}
		GameObject obj = Find (name);
		if (obj == null) {
			Console.WriteLine ("no object " + name);
			return;
		}
		Transform t = obj.transform;
		Console.WriteLine (obj.name + ": position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale + " active " + obj.activeSelf);
		// Skip(1) drops the Transform that the GameObject constructor adds first. Fields declared
		// by Component, such as gameObject, are left out.
		foreach (Component c in obj.components.Skip (1))
			Console.WriteLine ("  " + c.GetType ().Name + string.Concat (c.GetType ().GetFields ().Where (f => !f.IsStatic && f.DeclaringType != typeof(Component)).Select (f => " " + f.Name + "=" + Format (f.GetValue (c)))));
	}

	static void Print(GameObject obj, string indent) {
		// An inactive object's whole subtree is omitted.
		if (!obj.activeSelf)
			return;
		string line = indent + obj.name;
		if (obj.GetComponent<Text> () != null)
			line += " \"" + obj.GetComponent<Text> ().text + "\"";
		if (obj.GetComponent<Image> () != null)
			line += " fill " + Format (obj.GetComponent<Image> ().fillAmount);
		if (obj.GetComponent<Slider> () != null)
			line += " value " + Format (obj.GetComponent<Slider> ().value);
		// The scale is shown only when x differs from 1, which is how a pressed button shows up.
		if (obj.transform.localScale.x != 1)
			line += " scale " + obj.transform.localScale;
		Console.WriteLine (line);
		for (int i = 0; i < obj.transform.childCount; i++)
			Print (obj.transform.GetChild (i).gameObject, indent + "  ");
	}

	static string Format(object value) {
		// Unity objects print by name and null prints as "none"; arrays are formatted element by
		// element.
		if (value is UnityEngine.Object || value == null)
			return value == null ? "none" : ((UnityEngine.Object)value).name;
		if (value is Array)
			return "[" + string.Join (", ", ((Array)value).Cast<object> ().Select (Format)) + "]";
		return Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}

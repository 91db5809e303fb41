// The host's part that Unity's scene files play: builds the game's three scenes in code, with each
// script's public fields set as the inspector would. 0 main menu, 1 level selection, 2 level.
using UnityEngine;
using UnityEngine.UI;
using EVP;
using UnityStandardAssets.Cameras;

public static class Scenes {

	/// <summary>
	/// Engine.Load calls this after clearing GameObject.all, so each scene gets a fresh
	/// SoundManager and Canvas first. Any level other than 0 and 1, such as 2, builds the driving
	/// level.
	/// </summary>
	public static void Build(int level) {
		SoundManager sound = Sound ();
		GameObject canvas = Obj ("Canvas");
		if (level == 0)
			Menu (sound, canvas);
		else if (level == 1)
			Selection (sound, canvas);
		else
			Level (sound, canvas);
	}

	/// <summary>
	/// The parent is set before SetActive. An object made with active false hides its children as
	/// well, through activeInHierarchy, which Engine.Frame and GameObject.Find check.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject (name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		obj.SetActive (active);
		return obj;
	}

	/// <summary>
	/// Sets the world position and returns the same object, so creation, placement and AddComponent
	/// chain in one expression.
	/// </summary>
	static GameObject At(GameObject obj, float x, float y, float z) {
		obj.transform.position = new Vector3 (x, y, z);
		return obj;
	}

	/// <summary>
	/// Buttons are bare named objects without components; the host reaches their handlers by
	/// command, passing the button's name.
	/// </summary>
	static void Buttons(GameObject parent, params string[] names) {
		foreach (string name in names)
			Obj (name, parent);
	}

	static Text Label(string name, GameObject parent) {
		return Obj (name, parent).AddComponent<Text> ();
	}

	static SoundManager Sound() {
		SoundManager sound = Obj ("SoundManager").AddComponent<SoundManager> ();
		// Two separate AudioSources sit on the one object and fill the two fields.
		sound.source1 = sound.gameObject.AddComponent<AudioSource> ();
		sound.source2 = sound.gameObject.AddComponent<AudioSource> ();
		sound.buttonclick = new AudioClip ("ButtonClick");
		sound.HornSoundclip = new AudioClip ("Horn");
		sound.hurrahSound = new AudioClip ("Hurrah");
		sound.signalClip = new AudioClip ("SignalBlink");
		sound.crashclip = new AudioClip ("Crash");
		sound.radiosounds = new AudioClip[] { new AudioClip ("Station1"), new AudioClip ("Station2"), new AudioClip ("Station3") };
		return sound;
	}

	static void Menu(SoundManager sound, GameObject canvas) {
		MainMenuScipt menu = Obj ("MainMenu").AddComponent<MainMenuScipt> ();
		menu.sound = sound;
		Buttons (canvas, "PlayButton", "MoreAppsButton", "FeedbackButton", "ExitButton");
		// The exit dialog starts hidden, and its Yes and No buttons are its children, so they are
		// shown and hidden with it.
		menu.Exit = Obj ("ExitDialog", canvas, false);
		Buttons (menu.Exit, "YesButton", "NoButton");
		menu.splash = Obj ("Splash", canvas);
	}

	static void Selection(SoundManager sound, GameObject canvas) {
		LevelSelectionScript selection = Obj ("LevelSelection").AddComponent<LevelSelectionScript> ();
		selection.sound = sound;
		Buttons (canvas, "StartButton", "BackButton");
		selection.levelsLock = Obj ("Locks", canvas);
		// Lock1 through Lock15 start inactive under the active Locks parent.
		for (int i = 1; i <= 15; i++)
			Obj ("Lock" + i, selection.levelsLock, false);
		selection.lockDialog = Obj ("LockDialog", canvas, false);
		Buttons (selection.lockDialog, "LockOkButton");
		selection.loading = Obj ("Loading", canvas, false);
		// LoadingBar carries both a Text and an Image. Its fill is set to 0 because a new Image
		// starts at 1.
		selection.loadingbar = Label ("LoadingBar", selection.loading).gameObject.AddComponent<Image> ();
		selection.loadingbar.fillAmount = 0;
	}

	static void Level(SoundManager sound, GameObject canvas) {
		GameControl control = Obj ("GameControl").AddComponent<GameControl> ();
		control.sound = sound;
		// This one GameCompleteScript is shared with the timer below, so both fail the level
		// through the same dialog.
		control.gamecond = Obj ("GameComplete").AddComponent<GameCompleteScript> ();
		control.gamecond.levelFailDialoge = Obj ("LevelFailedDialog", canvas, false);
		GameObject controls = Obj ("Controls", canvas);
		Buttons (controls, "GearButton", "RaceButton", "BrakeButton", "HornButton", "RadioButton", "PauseButton", "CamButton", "LeftSignalButton", "RightSignalButton", "ParkingSignalButton");
		control.gearDrive = Obj ("GearDrive", controls);
		// The Drive indicator starts shown and Reverse hidden, matching the first gear.
		control.gearReverse = Obj ("GearReverse", controls, false);
		control.leftSignalActiveBtn = Obj ("LeftSignalOn", controls, false);
		control.rightSignalActiveBtn = Obj ("RightSignalOn", controls, false);
		control.parkingSignalActiveBtn = Obj ("ParkingSignalOn", controls, false);
		control.speedoNeedle = Obj ("SpeedoNeedle", controls);
		control.steercontrols = Obj ("SteerControls", controls, false);
		Buttons (control.steercontrols, "LeftButton", "RightButton");
		control.heliControls = Obj ("HeliSlider", controls).AddComponent<Slider> ();
		// HeliSound is a root object that starts inactive, outside the canvas.
		control.HeliSound = Obj ("HeliSound", null, false);
		control.pauseDialoge = Obj ("PauseDialog", canvas, false);
		Buttons (control.pauseDialoge, "ResumeButton", "RestartButton", "MainMenuButton", "NextLevelButton");
		control.controldialoge = Obj ("ControlDialog", canvas, false);
		Buttons (control.controldialoge, "TiltButton", "ButtonsButton");
		control.CrashedDialoge = Obj ("CrashDialog", canvas, false);
		Buttons (control.CrashedDialoge, "WatchVideoButton", "CancelButton");

		TimeerScript timer = Obj ("Timer").AddComponent<TimeerScript> ();
		timer.time = Label ("TimeText", canvas).gameObject;
		timer.gamecond = control.gamecond;
		timer.controls = controls;

		LevelManager manager = Obj ("LevelManager").AddComponent<LevelManager> ();
		// The chained assignment gives the manager and the control the same dialog object.
		manager.objectivedialoge = control.ObjectiveDialoge = Obj ("ObjectiveDialog", canvas, false);
		manager.ObjText = Label ("ObjText", control.ObjectiveDialoge);
		Buttons (control.ObjectiveDialoge, "ObjectiveOkButton");
		manager.cointext = Label ("CoinText", canvas);
		manager.cashtext = Label ("CashText", canvas);
		manager.redpoint = new Sprite ();
		manager.Civilians = Obj ("Civilians");
		manager.parkingpos = Obj ("ParkingSpots");
		for (int i = 1; i <= 3; i++) {
			// Spot i goes to x = -10·i, z = 20, starting inactive, and its lamps sit at x offsets
			// 0 to 2; for example, spot 2 is at -20 with lamps at -20, -19 and -18. Positions are
			// world coordinates, so lamps don't follow a moved spot.
			GameObject spot = At (Obj ("Parking" + i, manager.parkingpos, false), -10 * i, 0, 20);
			spot.AddComponent<ParkingAnimScript> ();
			for (int j = 0; j < 3; j++)
				At (Obj ("Parking" + i + "Lamp" + j, spot), -10 * i + j, 0, 20);
		}

		// The vehicle, child 0: its lamps, its door, the "Player" tag and a collider, facing +z.
		VehicleManager vehicles = Obj ("VehicleManager").AddComponent<VehicleManager> ();
		// The car is added first, so it is child 0 of VehicleManager; the bus is child 1. Both
		// start inactive.
		GameObject car = Obj ("Car", vehicles.gameObject, false);
		Obj ("Bus", vehicles.gameObject, false);
		car.tag = "Player";
		// The car stands at the origin, and its scale is also its collider box for Raycast: it
		// spans x -1 to 1 and z -2 to 2.
		car.transform.localScale = new Vector3 (2, 1.5f, 4);
		car.AddComponent<BoxCollider> ();
		car.AddComponent<VehicleStandardInput> ();
		checkSignalForPlayer sensor = car.AddComponent<checkSignalForPlayer> ();
		sensor.distance = 20;
		sensor.distance1 = 10;
		Obj ("backlights", car, false);
		GameObject signals = Obj ("carsignals", car);
		Obj ("RightLamp", signals, false);
		Obj ("LeftLamp", signals, false);
		// The door sits at x 1.5 on the car's right side and carries the "door" tag.
		At (Obj ("door", car), 1.5f, 0, 0).tag = "door";
		vehicles.controls = control;
		// The level manager is handed over as its GameObject, not as the LevelManager component.
		vehicles.levelmanager = manager.gameObject;
		vehicles.vehiclePos = Obj ("VehiclePos");
		vehicles.buspos = Obj ("BusPos");
		GameObject rig = Obj ("CameraRig");
		// Both camera components sit on the one rig object.
		vehicles.cam = rig.AddComponent<AutoCam> ();
		vehicles.campos = rig.AddComponent<CameraController> ();

		SmoothFollow1 follow = Obj ("MainCamera").AddComponent<SmoothFollow1> ();
		follow.target = car.transform;
		// Index 0 is the car itself, 1 a front view at (0, 1, 3) and 2 a top view at (0, 8, 0);
		// three CamBtn presses cycle back to the car.
		follow.cameraSwitchView = new Transform[] { car.transform, At (Obj ("FrontView", car), 0, 1, 3).transform, At (Obj ("TopView", car), 0, 8, 0).transform };

		// A passenger to the right of the car, facing it, and one to drop at the first parking spot.
		characterMovement passenger = At (Obj ("Passenger", manager.Civilians, false), 6, 0, 0).AddComponent<characterMovement> ();
		// A yaw of 270 turns forward from +z to -x, so from x = 6 the passenger faces the car at
		// the origin.
		passenger.transform.eulerAngles = new Vector3 (0, 270, 0);
		passenger.dollar = Obj ("Dollar", canvas);
		passenger.dollar.AddComponent<Animation> ();
		passenger.cashtext = manager.cashtext;
		PassengerDropMovement drop = At (Obj ("DropPassenger", manager.Civilians, false), 0, 0, 10).AddComponent<PassengerDropMovement> ();
		// Child 0 of ParkingSpots is Parking1, at (-10, 0, 20).
		drop.lastparking = manager.parkingpos.transform.GetChild (0).gameObject;

		// A traffic light ahead of the car, red, with its "sigstop" collider; a traffic car with its agent.
		GameObject light = Obj ("TrafficLight");
		Obj ("RedLamp", light);
		Obj ("YellowLamp", light, false);
		Obj ("GreenLamp", light, false);
		GameObject stop = At (Obj ("SignalStop", light), 0, 0, 8);
		stop.tag = "sigstop";
		// The SignalStop box spans x -3 to 3, y -2 to 2 and z 7.5 to 8.5, so a ray from the origin
		// along +z hits it at 7.5.
		stop.transform.localScale = new Vector3 (6, 4, 1);
		stop.AddComponent<BoxCollider> ();
		// The traffic car starts behind and to the right of the player, at (4, 0, -10), and has no
		// collider.
		GameObject traffic = At (Obj ("TrafficCar"), 4, 0, -10);
		traffic.AddComponent<NavMeshAgent> ().speed = 5;
		traffic.AddComponent<checkSignals> ();
		traffic.AddComponent<TraficCarManager> ();

		// The coin lies straight ahead on the car's line, at z 30.
		At (Obj ("Coin"), 0, 1, 30).AddComponent<RotateCoin> ().rotationvalue = 5;
		TextTyping typing = Obj ("TypingText", canvas).AddComponent<TextTyping> ();
		typing.text = typing.gameObject.AddComponent<Text> ();
		typing.textSpeed = 0.1f;
	}
}

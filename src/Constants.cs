/// <summary>
/// Flags shared across the level's scripts.
/// </summary>
public class Constants {
	// Set once a control is chosen; the TimeerScript countdown runs while it is true.
	public static bool starttime;
	// True under tilt control, where the device tilt steers.
	public static bool tiltcontrol;
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the level. LevelFail stops the countdown and shows the level-failed dialog.
/// </summary>
public class GameCompleteScript : MonoBehaviour {
	public GameObject levelFailDialoge;

	public void LevelFail()
	{
		Constants.starttime = false;
		levelFailDialoge.SetActive (true);
	}
	/// <summary>
	/// Started by TimeerScript at 00 : 00. It stops the countdown at once, so it is started only
	/// once and the clock stays at 00 : 00, then fails the level after a moment.
	/// </summary>
	public IEnumerator gameFail()
	{
		Constants.starttime = false;
		yield return new WaitForSeconds (1f);
		LevelFail ();
	}
}

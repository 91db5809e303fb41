/*
 * Counts down from 9:59 while Constants.starttime is true and shows the time as "0m : ss". When it
 * reaches 0:00 it hides the controls and starts the fail sequence on GameCompleteScript.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeerScript : MonoBehaviour {

	public int min;
	public float sec;

	public GameObject time;

	public GameCompleteScript gamecond;
	public GameObject controls;

	void Start () {
		settime ();
	}

	/// <summary>
	/// The countdown starts at 9:59, and runs only once a control is chosen.
	/// </summary>
	void settime()
	{
		Constants.starttime = false;
        min = 9;
        sec = 59;
	}

	void Update () {
		if (Constants.starttime) {

            sec = sec - Time.deltaTime;
			if (min == 0 && (int)sec == 0) {
				controls.SetActive(false);
				StartCoroutine (gamecond.gameFail ());
			}
			// When the seconds truncate to 0, a minute is borrowed: min 3 at 0.7 s becomes min 2
			// at 59. At min 0 no borrow happens.
			if ((int)sec == 0 && min - 1 >=0) {
				min--;
				sec = 59;
			}
			if (((int)sec) < 10)
				time.GetComponent<Text>().text = "0" + min + " : 0" + (int)sec;
			else
				time.GetComponent<Text>().text = "0" + min + " : " + (int)sec;
		}
	}
}

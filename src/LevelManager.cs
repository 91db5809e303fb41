/*
 * Sets up a level scene from saved progress. Start reads the stored levelno to choose how many
 * star rings must be collected, shows the objective dialog, and fills in the objective text, the
 * ring counter and the cash display. The static TotalRings and lastparking are reset on every
 * Start because statics keep their values across scene loads. SetParking activates random parking
 * spots and records the last one in lastparking for other scripts to read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
public class LevelManager : MonoBehaviour {

	public Text cointext;
	public static int LevelTotalCoin;
	public GameObject objectivedialoge;
	public Text ObjText;
	public GameObject Civilians;

	//PARKING
	int rand;
	public GameObject parkingpos;
	public static int TotalRings;
	public Text cashtext;
	public Sprite  redpoint;

	public static GameObject lastparking;

	IEnumerator objectivedisappear()
	{
		yield return new WaitForSeconds (2f);
	}
	public void SetParking(int num)
	{ 
		for (int a = 0; a < num; a++) {
			// The int overload of Range excludes its upper bound, so any current child can be
			// chosen. Detaching the chosen child shrinks childCount, so one spot cannot be picked
			// twice. Example: with five children and num 2, the first pick is one of indices 0 to
			// 4 and the second is one of 0 to 3 from the four left. num must not exceed the child
			// count.
			rand = UnityEngine.Random.Range (0, parkingpos.transform.childCount);
			parkingpos.transform.GetChild (rand).gameObject.SetActive (true);
			lastparking = parkingpos.transform.GetChild (rand).gameObject;
			parkingpos.transform.GetChild (rand).transform.parent = null;
		}



	}
	void Start () {
		lastparking = null;
		TotalRings = 0;
		cashtext.text =PlayerPrefs.GetInt ("cash").ToString();
		// Levels 1 to 15 map to 5, 8, 13, 16, 18, 20, 23, 26, 30, 33, 35, 36, 38, 40 and 42 rings.
		// Any other levelno leaves TotalRings at 0 and shows no objective dialog.
		if (PlayerPrefs.GetInt ("levelno") == 1) {
			objectivedialoge.SetActive (true);
			TotalRings =5;
		} else if (PlayerPrefs.GetInt ("levelno") == 2) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =8;
		}else if (PlayerPrefs.GetInt ("levelno") == 3) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =13;
		}else if (PlayerPrefs.GetInt ("levelno") == 4) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =16;
		}else if (PlayerPrefs.GetInt ("levelno") == 5) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =18;
		}else if (PlayerPrefs.GetInt ("levelno") == 6) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =20;
		}else if (PlayerPrefs.GetInt ("levelno") == 7) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =23;
		}else if (PlayerPrefs.GetInt ("levelno") == 8) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =26;
		}else if (PlayerPrefs.GetInt ("levelno") == 9) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =30;
		}else if (PlayerPrefs.GetInt ("levelno") == 10) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =33;
		}else if (PlayerPrefs.GetInt ("levelno") == 11) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =35;
		}else if (PlayerPrefs.GetInt ("levelno") == 12) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =36;
		}else if (PlayerPrefs.GetInt ("levelno") ==13) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =38;
		}else if (PlayerPrefs.GetInt ("levelno") == 14) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =40;
		}else if (PlayerPrefs.GetInt ("levelno") == 15) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear());
			TotalRings =42;
		}
		ObjText.text = "Pick " + TotalRings + " STAR RINGS to complete the level!";
		// The counter starts at zero collected, for example "0 / 16" on level 4.
		cointext.text = "0"+" / " + TotalRings;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

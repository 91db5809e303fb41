/*
 * Main menu: a splash panel hides itself three seconds after load, Play loads scene 1, two buttons
 * open store pages, and an exit panel asks for confirmation before the application quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuScipt : MonoBehaviour {
	public SoundManager sound;
	public GameObject splash;
	public GameObject Exit;
	// Use this for initialization
	void Start () {
		StartCoroutine (splashdisable ());
	}
	IEnumerator splashdisable()
	{	yield return new WaitForSeconds (3);
		splash.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void buttonUnPress(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1, 1, 1);
	}
	public void PlayClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Application.LoadLevel (1);
	}
	public void MoreApps(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void feedBack(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Application.OpenURL ("market://details?id=com.example.flying.car.simulator");
	}
	public void Exit_Show()
	{	AdsManager.instance.ShowChartBoost ();
		Exit.SetActive (true);

	}
	public void Exit_Yes()
	{
		Application.Quit ();
	}
	public void Exit_No()
	{
		Exit.SetActive (false);
	}
}

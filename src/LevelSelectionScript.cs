/*
 * Drives the level selection screen. Start shows an ad and shows the lock child over every level
 * button past the highest unlocked one. Choosing a level stores its number under levelno, shows a
 * loading bar and then loads the next scene in build order, where LevelManager reads levelno.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {
	
	public GameObject  levelsLock;
	public SoundManager sound;
	public GameObject lockDialog;
	public GameObject loading;
	public Image loadingbar;
	// Use this for initialization
	void Start (){
		AdsManager.instance.ShowChartBoost ();
		SetLock ();
	}
	void SetLock ()
	{
		if (!PlayerPrefs.HasKey ("unlocklevelno"))
			PlayerPrefs.SetInt ("unlocklevelno", 1);
		// Lock children from index unlocklevelno upward are shown. Example: unlocklevelno 3 with
		// ten lock children locks indices 3 to 9 and leaves 0 to 2 open.
		for (int a = PlayerPrefs.GetInt ("unlocklevelno"); a<levelsLock.transform.childCount; a++) {
			levelsLock.transform.GetChild (a).gameObject.SetActive (true);
		}
	}
	public void LevelSelect( int levelnum)
	{
		sound.ButtonClickSound ();
		PlayerPrefs.SetInt("levelno",levelnum);

		loading.SetActive(true);
		StartCoroutine (loadlevel ());


	}
	public void LockClicked()
	{
		sound.ButtonClickSound ();
	}
	public void LockDialogeOkBtn(GameObject obj){
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		lockDialog.SetActive (false);
	}
	/// <summary>
	/// An overload taking a GameObject, used as a button handler; Unity's own start call goes to
	/// the parameterless Start.
	/// </summary>
	public void Start(GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
	}
	IEnumerator loadlevel()
	{	yield return new WaitForSeconds (0.02f);
		if (loadingbar.fillAmount != 1) {
			loadingbar.fillAmount += 0.01f;
			StartCoroutine (loadlevel ());
		} else {
			StopAllCoroutines ();
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
	public void  BackClicked(GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		Application.LoadLevel (Application.loadedLevel - 1);
	}
	public void ButtonReleased(GameObject obj){
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}
}

/*
 * Walks a passenger toward the object tagged door at 0.06 units per frame. When a one-unit ray
 * ahead hits the Player, it plays a cheer once, hides itself and adds one loaded passenger in
 * checkparking. It also plays the dollar animation and adds 500 to the saved cash, for example
 * taking it from 1000 to 1500.
 */
using UnityEngine;
using UnityEngine.UI;

public class characterMovement : MonoBehaviour {
	GameObject door;
	bool done;
	public GameObject dollar;
	public Text cashtext;
	RaycastHit hit;
	SoundManager sound;

	// Use this for initialization
	void Start () {
		sound = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		door = GameObject.FindGameObjectWithTag ("door");
		transform.position = Vector3.MoveTowards (transform.position, door.transform.position, 0.06f);
		if (Physics.Raycast (transform.position, transform.forward, out hit, 1)) {
			if (hit.transform.tag == "Player") {
				if (!done) {
					done = true;
					sound.ChildHurrah ();
				}
				// Deactivating the object stops Update, so the payout below runs once per
				// activation.
				gameObject.SetActive (false);
				checkparking.passengerloadcount++;
				if (!dollar.GetComponent<Animation> ().isPlaying) {
					dollar.GetComponent<Animation> ().Play ();
					
				}
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
				cashtext.text = PlayerPrefs.GetInt ("cash").ToString ();
			}
		}
	}
}

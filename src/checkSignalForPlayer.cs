/*
 * Casts two forward rays, of length distance and distance1, looking for colliders tagged sigstop.
 * It logs the signal's state by which of its parent's first two children is active: child 0 gives
 * the first case, otherwise child 1, otherwise the third.
 */
using UnityEngine;

public class checkSignalForPlayer : MonoBehaviour {
	public float distance;
	public float distance1;
	bool detctSignal;
	bool detctSignal1;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Physics.Raycast (transform.position, transform.forward, out hit, distance)) {
			// The latch logs each signal once per approach. It clears only when the first ray hits
			// nothing, not when the ray hits some other collider.
			if (hit.collider.tag == "sigstop" && !detctSignal) {
				detctSignal = true;
				Debug.Log ("stop now");
				if (hit.collider.gameObject.transform.parent.transform.GetChild (0).gameObject.activeSelf) {
					Debug.Log ("ruk jao");
				} else if (hit.collider.gameObject.transform.parent.transform.GetChild (1).gameObject.activeSelf) {
					Debug.Log ("ready to go");
				} else
					Debug.Log ("gooooooooo");
			}
		} else {
			Debug.Log ("chalta reh");
			detctSignal = false;
		} 
		if (Physics.Raycast (transform.position, transform.forward, out hit, distance1)) {
			if (hit.collider.tag == "sigstop" && !detctSignal1) {
				detctSignal1 = true;
				if (hit.collider.gameObject.transform.parent.transform.GetChild (0).gameObject.activeSelf) {
					Debug.Log ("gameover");
				} else if (hit.collider.gameObject.transform.parent.transform.GetChild (1).gameObject.activeSelf) {
					Debug.Log ("gameover not");
				} else
					Debug.Log ("gameover not");
			}
		} else if (!detctSignal){
			Debug.Log ("chalta reh");
			detctSignal1 = false;
		} 
	}
}

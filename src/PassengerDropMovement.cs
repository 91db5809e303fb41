using UnityEngine;

public class PassengerDropMovement : MonoBehaviour {
	public GameObject lastparking;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Walks toward child 2 of lastparking at 0.06 units per frame, so its speed depends on
		// frame rate.
		gameObject.transform.LookAt (lastparking.transform.GetChild (2).transform);
		transform.position = Vector3.MoveTowards (transform.position, lastparking.transform.GetChild (2).transform.position, 0.06f);
	}
}

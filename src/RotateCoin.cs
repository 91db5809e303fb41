using UnityEngine;

public class RotateCoin : MonoBehaviour {
	public float rotationvalue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per frame, scaled by timeScale so coins stop while paused.
		transform.Rotate (new Vector3(0,0,rotationvalue*Time.timeScale));
	}
}

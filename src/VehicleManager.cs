/*
 * Activates one child vehicle, points the camera at it and hands it to GameControl for input.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class VehicleManager : MonoBehaviour {
	float rand;
	public GameObject vehiclePos;
	public GameObject  levelmanager;
	public CameraController campos;
	GameObject selectedVehicle;
	public GameControl controls;
	public GameObject buspos;
	int vehiclenum ;
	public AutoCam cam;
	int rand1 = 1;
	// Use this for initialization
	void Start () {
		// The int overload excludes its upper bound, so this returns 0 and the first child is
		// used.
		rand1 = UnityEngine.Random.Range(0,1);
		transform.GetChild(rand1).gameObject.SetActive (true);
		cam.m_Target= transform.GetChild(rand1).gameObject.transform;
		controls.setDefaultControls (transform.GetChild(rand1).gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void NextVehicle()
	{
	}
}

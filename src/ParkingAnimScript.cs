/*
 * Loops a blinking pattern over the first three children of its object, which must have at least
 * three.
 */
using UnityEngine;
using System.Collections;

public class ParkingAnimScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (animate ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each 0.5 s step hides one child and shows the other two, hiding them in the order 0, 1, 2,
	/// 1. After the fourth step a fresh copy starts, giving a 2 s cycle.
	/// </summary>
	IEnumerator animate()
	{
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (animate ());
	}
}

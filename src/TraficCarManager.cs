using UnityEngine;

/// <summary>
/// Empty component that has no effect at runtime.
/// </summary>
public class TraficCarManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

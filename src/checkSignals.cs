/*
 * StopAtSignal is a static flag shared by all instances, so a clear from any instance affects
 * every one of them. CheckSig sets it when the signal's child 0 is active, then polls every 0.5 s
 * until that child turns off and clears it. Start resets it because statics outlive scene loads.
 */
using UnityEngine;
using System.Collections;

public class checkSignals : MonoBehaviour {
	public static bool StopAtSignal = false;
	float speed;
	// Use this for initialization
	void Start(){
		StopAtSignal = false;
		speed= GetComponent<UnityEngine.NavMeshAgent> ().speed;
	}
	void Update () {
	}
	
	IEnumerator CheckSignalPosition(GameObject obj)
	{	yield return new WaitForSeconds (0.5f);
		if (!obj.transform.GetChild(0).gameObject.activeSelf) {
			StopAtSignal = false;
			StopAllCoroutines ();

		} else {
			StartCoroutine (CheckSignalPosition (obj));
		}
	}
	public void CheckSig(GameObject obj)
	{
		if (obj.transform.GetChild(0).gameObject.activeSelf) {
			StopAtSignal = true;
			StartCoroutine (CheckSignalPosition(obj));
		}else{
		}
		
	}
}

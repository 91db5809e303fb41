using UnityEngine;

public class checkparking : MonoBehaviour {
	// Passengers boarded, counted by characterMovement.
	public static int passengerloadcount;
}

// Stand-in for the vehicle physics package's input component: it only holds the inputs the controls set.
using UnityEngine;

namespace EVP {
	public class VehicleStandardInput : MonoBehaviour {
		public float steerInput;
		public float forwardInput;
		public float reverseInput;
	}
}

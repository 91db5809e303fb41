// Stand-in for the standard-assets camera rig: only the members the scripts use.
using UnityEngine;

namespace UnityStandardAssets.Cameras {
	public class AutoCam : MonoBehaviour {
		public Transform m_Target;
	}

	public class CameraController : MonoBehaviour { }
}

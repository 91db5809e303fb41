/*
 * Chase camera. Each frame it eases its yaw and height toward the target, places itself distance
 * units behind the target along the eased yaw, and looks at the target. CamBtn only raises a flag;
 * the next Update consumes it and moves to the next transform in cameraSwitchView.
 */
using UnityEngine;

public class SmoothFollow1 : MonoBehaviour
{

	public Transform target;
	public float distance = 15.0f;
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;

	public bool cameraSwitch=false;
	GameObject vehicle;
	public Transform[] cameraSwitchView;
	int Switch=0;
	void Start ()
	{
	
	}
	public void CamBtn(){
		cameraSwitch = true;
	}
	void Update ()
	{
		// With no target the camera stays still, and the view switch is skipped as well.
		if(target)
		{	
			if (cameraSwitch) {
				cameraSwitch = false;
				Switch++;
				// The index wraps after the last view. Example with three views: presses go to 1,
				// 2, 0, 1, so the first press skips index 0.
				if (Switch > cameraSwitchView.Length-1) {
					Switch = 0;
					target = cameraSwitchView [Switch].transform;
				} else
					target = cameraSwitchView [Switch].transform;

			}


			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;

			// Damping times deltaTime is the fraction of the gap closed each frame; with a damping
			// of 3 at 60 fps that is about 5 percent.
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

			Vector3 pos = target.position;
			pos -= currentRotation * Vector3.forward * distance;
			pos.y = currentHeight;
			transform.position = pos;

			transform.LookAt (target);
		}
	}
}

using System;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Follow camera that trails the target with damped yaw and height; value adds a yaw offset for
/// side views.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour {
	public Text text;
	private int camposition = 0;
	// The target we are following
	public Transform target;
	public Transform OldTarget;
	public Transform NewTarget;
	public float value = 0;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;

	// the height we want the camera to be above the target
	public float height = 5.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	// Place the script in the Camera-Control group in the component menu
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start () {

		if (!target)
		{
			return;
		}
		OldTarget = target;
	}

	void LateUpdate () {
		// Early out if we don't have a target

		if (!target)
		{
			return;
		}
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle+value, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// distance 0 puts the camera straight above the target, as camposition 0 does.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		// Always look at the target
		transform.LookAt (target);
	}

	/// <summary>
	/// Each call cycles five views: top, right side, left side, NewTarget close up, then the
	/// default 5 high and 10 back.
	/// </summary>
	public void campositionfunction(){
		if (camposition == 0) {
			target = OldTarget;
			height = 7.0f;
			distance = 0.0f;
			value=0;
			camposition++;
		} else if (camposition == 1) {
			height = 5.0f;
			distance = 2.0f;
			value = 90.0f;
			camposition++;
		}else if (camposition == 2) {
			height = 5.0f;
			distance = 2.0f;
			value = -90.0f;
			camposition++;
	}else if (camposition == 3) {
			target = NewTarget;
			height = 0.25f;
			distance = 4.04f;
			value=0;
			camposition++;
	}else {
			height = 5.0f;
			distance = 10.0f;
			value = 0;
			camposition = 0;
		}
	}

}

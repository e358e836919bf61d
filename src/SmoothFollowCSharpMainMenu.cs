using System;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Menu camera: the same follow logic, but value grows every frame so the camera keeps orbiting the
/// target.
/// </summary>
public class SmoothFollowCSharpMainMenu : MonoBehaviour {
	// The target we are following
	public Transform target;
	public Transform NewTarget;
	public Transform OldTarget;
	public float value = 0;
	public int camposition = 0;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	// Place the script in the Camera-Control group in the component menu
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start () {

	
		OldTarget = target;
		if (!target)
		{
			return;
		}
	}
	
	void LateUpdate () {
		// Early out if we don't have a target

		if (!target)
		{
			return;
		}
		// Adds one degree per frame, so the orbit speed depends on frame rate.
		value += 1.0f;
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
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}

	/// <summary>
	/// Toggles between the wide orbit on OldTarget and a view on NewTarget; only the wide view
	/// resets value.
	/// </summary>
	public void campositionfunction(){
		if (camposition == 0) {
			target = OldTarget ;
			height = 5.0f;
			distance = 10.0f;
			value = 0;
			camposition++;
		} else if (camposition == 1) {
			target = NewTarget;
			height = 1.0f;
			distance = 0.0f;
			camposition = 0;
		}
	}

	
}

using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Car;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Steers an AI car around the children of Path in order, wrapping to the first after the last.
/// </summary>
public class WP : MonoBehaviour {
	public GameObject Path;
	public GameObject Car;
	public Transform currentposition;
	public CarAIControl Script;
	public CarController ControlScript;
	public bool reverse,forward = true;
	public int i=0;
	int TotalChild;
	private float steer = 1.0f;
	RaycastHit hit;
	public GameObject raycastobject;
	bool AlreadyStart;
	public int counter = 0;
	public bool firstchange = true;

	// Use this for initialization
	void Start () {
		ControlScript.enabled = true;
		TotalChild = Path.transform.childCount;
		currentposition = Path.transform.GetChild (i);
		Script.target = currentposition;
	}
	
	// Update is called once per frame
	void Update () {
		// Within 4 units of the current waypoint it moves on to child i, so the first hit on
		// waypoint 0 targets it again.
		if (Vector3.Distance (Car.transform.position, currentposition.position) < 4f && i < Path.transform.childCount) {
			currentposition = Path.transform.GetChild(i);
			i++;
		}
		else if(i == Path.transform.childCount && Vector3.Distance (Car.transform.position, currentposition.position) < 4f){
			// Once it reaches the last child it goes back to child 0, which makes a closed loop.
			i = 0;
			currentposition = Path.transform.GetChild(i);
		}
		Script.target = currentposition;
		// Something a short way ahead stops the car, and Reverse moves it on.
		if (!AlreadyStart && Physics.Raycast (raycastobject.transform.position, raycastobject.transform.forward, out hit, 5f)) {
			AlreadyStart = true;
			Script.enabled = false;
			ControlScript.enabled = false;
			StartCoroutine ("Reverse");
		}
	}

	/// <summary>
	/// After an 8 s wait, jumps five waypoints back or forward and wraps at either end.
	/// </summary>
	IEnumerator Reverse(){
		yield return new WaitForSeconds (8.0f);
		Script.enabled = true;
		ControlScript.enabled = true;
		TotalChild = Path.transform.childCount;
		TotalChild--;
		if (forward) {
			i = i - 5;
			if(i<0){
				i = TotalChild-5;
			}
			currentposition = Path.transform.GetChild(i);
		}
		if (reverse) {
			i = i + 5;
			if(i>TotalChild){
				i=5;
			}
			currentposition = Path.transform.GetChild(i);
		}
		AlreadyStart = false;
	}
}

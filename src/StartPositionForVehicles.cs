/*
 * Places the object on the first child of its WP path during Awake and turns it to face the second
 * child.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class StartPositionForVehicles : MonoBehaviour {
	
	void Awake()
	{
		WP wp = GetComponent<WP> ();
		GameObject start = wp.Path.transform.GetChild (0).gameObject;
		transform.position = start.transform.position;
		transform.LookAt (wp.Path.transform.GetChild (1));
	}

	void Update(){

	}

}

using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class StartPositionForVehicles : MonoBehaviour {
	
	/// <summary>
	/// Places the vehicle on the first waypoint and faces it toward the second, so the path needs
	/// at least two children.
	/// </summary>
	void Awake()
	{
		WP ho = GetComponent<WP> ();
		GameObject start = ho.Path.transform.GetChild (0).gameObject;
		transform.position = start.transform.position;
		transform.LookAt (ho.Path.transform.GetChild (1).gameObject.transform);
	}

	void Update(){

	}

}

/*
 * Moves the object onto the first child of its hoMove path container during Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPosition : MonoBehaviour {

	void Awake()
	{
		hoMove ho = GetComponent<hoMove> ();
		GameObject start = ho.pathContainer.transform.GetChild (0).gameObject;
		transform.position = start.transform.position;

	}

	void Update(){

	}



}

/*
 * Makes a map marker follow a target. Start colours the marker by the target's name (Player green,
 * Car red, Civilian blue; other names keep the material colour). Each frame the marker copies the
 * target's x and z, keeps its own height, and hides while the target is inactive.
 */
using UnityEngine;

public class MapPositions : MonoBehaviour {

	public GameObject TargetOriginal;
	bool ColorChanged;

	void Start () {
		if (TargetOriginal.transform.name == "Player") {
			transform.renderer.material.color = Color.green;
		}else if (TargetOriginal.transform.name == "Car") {
			transform.renderer.material.color = Color.red;
		}else if (TargetOriginal.transform.name == "Civilian") {
			transform.renderer.material.color = Color.blue;
		}

	
	}

	void Update () {
			if (TargetOriginal.activeSelf) {
				transform.renderer.enabled = true;
				transform.position = new Vector3 (TargetOriginal.transform.position.x, transform.position.y, TargetOriginal.transform.position.z);
			} else {
				transform.renderer.enabled = false;
			}		
	}
}

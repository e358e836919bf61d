// Stand-in for the sample assets' car (UnitySampleAssets.Vehicles.Car): no wheels or physics; the AI
// driver turns its car towards the target and drives it there at a steady speed.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car {

	/// <summary>
	/// The car's engine: the car only moves while it is enabled.
	/// </summary>
	public class CarController : MonoBehaviour {
	}

	public class CarAIControl : MonoBehaviour {
		const float speed = 10;
		public Transform target;

		void Update () {
			if (!target || !GetComponent<CarController> ().enabled) {
				return;
			}
			Vector3 step = Vector3.ClampMagnitude (target.position - transform.position, speed * Time.deltaTime);
			if (step.magnitude > 0) {
				transform.LookAt (target);
				transform.position = transform.position + step;
			}
		}
	}
}

// Stand-in for the walkers' path mover (hoMove) and the tween library it runs on (Holoville.HOTween):
// it holds its path; it does not tween along it.
using UnityEngine;

namespace Holoville.HOTween {
}

public class hoMove : MonoBehaviour {
	/// <summary>
	/// Its children are the path's points, in order.
	/// </summary>
	public Transform pathContainer;
}

/*
 * Drives an on-screen stick whose knob is dragged by touch or mouse across a plane facing the
 * camera. The knob stays within radius of its rest position and snaps back on release. GetPosition
 * reports the knob's offset divided by radius, so its length is at most 1. Update turns input into
 * the down, drag and up handlers. The down handler must run first, because it sets the plane and
 * grab offset that drag relies on.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

public class JoyStick : MonoBehaviour {
	
	public float radius=3;
	public GameObject cameraObject;

	Camera _camera;

	int fingerId=-1;

	Vector3 oldPosition;

	float dist;
	Vector3 v3Offset;

	Plane plane;
	float distanceOffset;

	Ray ray;
	RaycastHit hit;

	void Start(){
		oldPosition=transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {

		if((Application.platform==RuntimePlatform.Android)||(Application.platform==RuntimePlatform.IPhonePlayer))
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
				
				// A touch claims the stick only if it begins on this object's collider; later
				// moves and releases count only for the finger stored in fingerId.
				if (Input.GetTouch(i).phase ==TouchPhase.Began && Physics.Raycast (ray, out hit)) {
					if (hit.collider != null && hit.collider.transform == transform) {
						fingerId = Input.GetTouch(i).fingerId;
						OnMouseDownEvent (Input.GetTouch(i).position);	
					}	
				}
				if (Input.GetTouch(i).phase == TouchPhase.Moved) {
					if(Input.GetTouch(i).fingerId==fingerId){
						OnMouseDragEvent (Input.GetTouch(i).position);
					}
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) {
					if(Input.GetTouch(i).fingerId==fingerId){
						OnMouseUpEvent (Input.GetTouch(i).position);
						fingerId=-1;
					}
				}
			}
		}
		else
		{
			ray = _camera.ScreenPointToRay(Input.mousePosition);
			// The mouse needs no hit test, so a press anywhere grabs the stick. GetMouseButton is
			// also true in the press frame, so the down handler must come first to set up the
			// plane before the drag handler uses it.
			if (Input.GetMouseButtonDown(0)) {
				OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));			
			}
			if (Input.GetMouseButton(0)) {
				OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			}
			if (Input.GetMouseButtonUp(0)) {
				OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			}
		}


	}
	
       /// <summary>
       /// Knob offset from rest scaled to unit length; for example, with radius 3 and the knob 3
       /// units right of rest, this returns (1,0,0).
       /// </summary>
       public Vector3 GetPosition(){
        return (transform.position-oldPosition)/radius ;
       }

	void OnMouseDownEvent(Vector2 touch)
	{

		// Builds a plane through the knob facing the camera. The offset keeps the grab point under
		// the finger, so the knob does not jump to the pointer.
		plane.SetNormalAndPosition(_camera.transform.forward,transform.position);
		Ray ray = _camera.ScreenPointToRay(touch);
		float dist;
		plane.Raycast(ray,out dist);
		v3Offset = transform.position - ray.GetPoint(dist);
	}

	void OnMouseDragEvent(Vector2 touch)
	{
		Ray ray= _camera.ScreenPointToRay(touch);
		float dist;
		plane.Raycast(ray,out dist);
		Vector3 v3Target = ray.GetPoint(dist);
		Vector3 v3NewPos = v3Target + v3Offset;
	
		Vector3 relativePos = v3NewPos-oldPosition;

		// Limits the offset's length to radius; with radius 3, a drag offset of (6,0,0) places the
		// knob at rest plus (3,0,0).
		transform.position = oldPosition+Vector3.ClampMagnitude (relativePos, radius);
	}

	void OnMouseUpEvent(Vector2 touch)
	{
		transform.position =oldPosition;
	}
}

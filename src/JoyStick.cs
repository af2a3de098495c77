/*
 * Implements an on-screen virtual joystick: the object is dragged within radius of its starting
 * position and snaps back on release. Update routes touch or mouse input into down, drag and up
 * handlers. Down sets the drag plane and grab offset that drag reuses, so drag must follow down.
 * GetPosition reports the displacement scaled so full deflection has length 2.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour {
	public float radius=3f;
	
	private Vector3 oldPosition;
	private Vector3 currentPosition;
    public GameObject cameraObject;
	
	private Camera _camera;
	private float dist;
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;
	/// <summary>
	/// -1 marks that no touch owns the stick; only a touch that began on this collider then drives
	/// drag and release.
	/// </summary>
	private float fingerId = - 1;
	public bool joystickEnabled = true;
	private Ray ray;
	private RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		oldPosition=transform.position;
		_camera=cameraObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
			
		if(joystickEnabled){
			
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				for(int i = 0; i < Input.touchCount; i ++){
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					
					if(Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.transform == transform)
					{
						fingerId = Input.GetTouch(i).fingerId;
						OnMouseDownEvent(Input.GetTouch (i).position);
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch ( i ).fingerId == fingerId )
						{
							
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						if(Input.GetTouch (i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch ( i ).position);
							fingerId = -1;
						}
					}
				}
			}
			else
			{
				
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				
				if(Input.GetMouseButtonDown(0)){
					
					OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				} 
				if(Input.GetMouseButton(0)){
					
					OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}  
				if(Input.GetMouseButtonUp(0)){
					
					OnMouseUpEvent(new Vector2( Input.mousePosition.x, Input.mousePosition.y ));
				}
			}
		}
	}
	
	/// <summary>
	/// Example: with radius 3, a stick pushed 1.5 units right returns a vector of length 0.5 times
	/// 2, which is 1.
	/// </summary>
	public Vector3 GetPosition(){
		return (transform.position - oldPosition)/radius * 2;
	}
	
	private void OnMouseDownEvent(Vector2 touch){
		
		// The plane faces the camera through the stick's current position, so every drag point
		// lies at one depth.
		plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
		
		Ray _ray = _camera.ScreenPointToRay(touch);
		
		float _dist;
		plane.Raycast(_ray, out _dist);
		
		// Keeping this offset stops the stick's centre from jumping under the finger on the first
		// drag.
		v3Offset = transform.position - _ray.GetPoint(_dist);

	}

	private void OnMouseDragEvent(Vector2 touch)
	{
		Ray _ray = _camera.ScreenPointToRay(touch);
		
		float _dist;

		plane.Raycast(_ray, out _dist);

		Vector3 point = _ray.GetPoint(_dist);
		
		// Clamps the drag target to radius around the rest position; with radius 3, a point 5
		// units away leaves the stick 3 units out in the same direction.
		transform.position = oldPosition + Vector3.ClampMagnitude(point + v3Offset - oldPosition, radius);
		
	}
	
	private void OnMouseUpEvent(Vector2 touch){
		
		transform.position = oldPosition;
	}
	
	
	
}

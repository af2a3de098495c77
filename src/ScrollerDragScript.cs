/*
 * Lets the player drag this object up and down as a vertical slider. Update raycasts from the
 * pointer and acts only when the hit collider is tagged "Scroller". Down stores the offset between
 * the object and the pointer's world point, and drag reapplies it. Drag then clamps local height
 * to between -0.5 and 0.5 and zeroes local x and z. Reset puts the object at local height 1.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject cameraObject;
	private Camera cam;
	
	private Vector3 originalPos;
	private Rigidbody planeObjectRigidbody;
	private RaycastHit hit;
	private Ray myRay;
	private Ray ray;
	private Touch touch;
	private int Platform;
	private bool isScrollerSelected;
	private float oldPositionY;
	private float rotation_limit;

	// Use this for initialization
	void Start () {
		cam=cameraObject.GetComponent<Camera>();
		
		originalPos=transform.localPosition;
		oldPositionY=transform.position.y;
		
		rotation_limit=500f;
		
	}
	
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			for(int i=0;i<Input.touchCount;++i){
				touch = Input.GetTouch(i);
				ray = cam.ScreenPointToRay(touch.position);
				isScrollerSelected = false;
				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider != null) {
						// Phases are handled only while the ray hits the Scroller, so a finger
						// sliding off it stops driving the slider.
						if (hit.collider.tag == "Scroller") {
							if (touch.phase == TouchPhase.Began) {
								OnMouseDownEvent (touch.position);
							}
							if (touch.phase == TouchPhase.Moved) {
								OnMouseDragEvent (touch.position);
							}
							if (touch.phase == TouchPhase.Ended) {
								OnMouseEndedEvent (touch.position);
							}
							if (touch.phase == TouchPhase.Canceled) {
								OnMouseEndedEvent (touch.position);
							}
							if (touch.phase == TouchPhase.Stationary) {
								OnMouseEndedEvent (touch.position);
							}
						}
					}
				}
			}
		} else {
			ray = cam.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider != null) {
					if (hit.collider.tag == "Scroller") {
						if (Input.GetMouseButtonDown (0)) {
							OnMouseDownEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
						if (Input.GetMouseButton (0)) {
							OnMouseDragEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
						if (Input.GetMouseButtonUp (0)) {
							OnMouseEndedEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
					}
				}
			}	
		}
		
		
	}
	
	private void OnMouseDownEvent (Vector2 touch) {
		
		// Screen x comes from Utils.getX(74) rather than the pointer and depth is fixed at 10, so
		// only touch.y changes the offset.
		offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3 (Utils.getX(74), touch.y,10.0f ));
	}
	
	public void Reset()
	{
		transform.localPosition = new Vector3 (0.0f,1,0.0f);
	}
	private void OnMouseDragEvent (Vector2 touch) {
		float valueUp	 = 0.5f;
		float valueDown=-0.5f;
		Vector3 cameraPoint = new Vector3 (Utils.getX(74), touch.y,10.0f );
		
		// Adding the stored offset keeps the grab point under the pointer instead of snapping the
		// slider's centre to it.
		Vector3 objPosition = cam.ScreenToWorldPoint(cameraPoint) + offset;
		
		
		oldPositionY = objPosition.y;
		
		transform.position = objPosition;
		// Example: a drag to local height 0.8 is clamped to 0.5, and one to -2 is clamped to -0.5.
		float value=Mathf.Clamp (transform.localPosition.y, valueDown, valueUp);
		transform.localPosition = new Vector3 (0.0f, value, 0.0f);
		
		
		
		
		
	}
	
	private void OnMouseEndedEvent (Vector3 touch) {
	}
	
}

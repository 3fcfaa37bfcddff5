/*
 * Orbits this camera around a target. While a drag is reported, mouse movement changes the yaw (x)
 * and pitch (y), and the pitch is clamped. Every frame the camera is eased toward a point that is
 * distance units behind the target along that rotation. Start takes the starting angles from the
 * current orientation and hooks drag and end-drag callbacks into a scene EventTrigger; those
 * callbacks switch isDrag on and off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class MouseOrbitScript : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;

	public float lerpSpeed = 15.0f;
	public float xSpeed = 250.0f; 
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	public bool isDrag;

	public Quaternion rotation;
	public Vector3 position;

	float x = 0.0f;
	float y = 0.0f;

	Camera cam;
	Event mouseEvent;
	
	// Use this for initialization
	void Start () 
	{
		// x is taken from the yaw (angles.y) and y from the pitch (angles.x), so the first frame
		// keeps the current view instead of snapping.
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		HandleDragEvent ();

		cam = GetComponent<Camera> (); 
		if (GetComponent<Rigidbody> ()) {
			GetComponent<Rigidbody> ().freezeRotation = true;
		}
		Time.timeScale = 1;

	}
	
	void Update () 
	{
		if (isDrag) {
			// With xSpeed 250, an axis value of 1 adds 250 × 0.02 = 5 degrees of yaw in that
			// frame.
			x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			rotation = Quaternion.Euler (y, x, 0);
			// rotation × (0, 0, -distance) places the camera behind the target. With the identity
			// rotation and distance 10, it sits at the target minus 10 on z.
			position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position; 

			transform.rotation = Quaternion.Lerp (transform.rotation, rotation, lerpSpeed * Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, position, lerpSpeed * Time.deltaTime);
		} else {
			// Without a drag the angles stay fixed, but the target position is recomputed, so the
			// camera still follows a moving target.
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			rotation = Quaternion.Euler (y, x, 0);
			position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position; 
			transform.rotation = Quaternion.Lerp (transform.rotation, rotation, lerpSpeed * Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, position, lerpSpeed * Time.deltaTime);
		}

	
	}
	

	/// <summary>
	/// The angle is wrapped by 360 once, only when it is beyond ±360, and then clamped. For
	/// example, 400 becomes 40 and stays 40 within -20..80, while 100 is clamped to 80.
	/// </summary>
	private float ClampAngle(float angle,float min,float max)
	{
		if(angle < -360F)
			angle += 360F;
		if(angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
	public void HandleDragEvent()
	{
		// The drag surface is whichever EventTrigger FindObjectOfType returns, not this camera.
		EventTrigger et = FindObjectOfType<EventTrigger> ();

		EventTrigger.Entry dragEvent = new EventTrigger.Entry ();
		EventTrigger.Entry endDragEvent = new EventTrigger.Entry ();

		dragEvent.eventID = EventTriggerType.Drag;
		endDragEvent.eventID = EventTriggerType.EndDrag;

		dragEvent.callback.AddListener((data) => {
			OnPointerDrag((PointerEventData)data);
		});

		endDragEvent.callback.AddListener((data) => {
			OnEndDrag((PointerEventData)data);
		});

		et.triggers.Add (dragEvent);
		et.triggers.Add (endDragEvent);
	}

	public void OnPointerDrag(PointerEventData eventData)
	{
		Debug.Log ("Drag");
		isDrag = true;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		isDrag = false;
	}
}

/*
 * Spins the object slowly about its vertical axis, but while a mouse or touch press that began on
 * its collider is held, turns it by horizontal drag from the press point instead.
 */
using UnityEngine;

public class Rotator: MonoBehaviour {
	//var for rotation pistol by hands of user		
	public bool _isCurrentTouch;
	private bool touchControl; 
	private Vector3 touchStart; 
	private Quaternion startRotation;
	float speed = 10f;

	void Start() { 
	} 

	void OnMouseDown() {
		_isCurrentTouch = true;
	}	

	void OnMouseUp() {
		_isCurrentTouch = false;
	}	

	void Update()
	{         
		if(Input.GetMouseButtonDown(0))
		{
			touchControl = true;
			touchStart = Input.mousePosition;
			startRotation = transform.rotation;
		} 
		if(Input.GetMouseButtonUp(0))
		{
			touchControl = false;
		}
		if(touchControl && _isCurrentTouch)
		{
			float xTouchMove = (Input.mousePosition - touchStart).x;
			transform.rotation = startRotation;
			// Rotation is reset to the press-time angle and then offset, so dragging right by the
			// full screen width gives -500 degrees.
			transform.Rotate (Vector3.up, -500*xTouchMove/Screen.width); //можно выставить скорость вращения  
		}
		else
		{
			transform.Rotate (Vector3.up, speed * Time.deltaTime);
		}
	}
}

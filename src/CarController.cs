/*
 * Drives a wheel-collider car from the Vertical and Horizontal axes: the rear wheels get motor
 * torque, all four wheels share braking, and the front wheels steer. Each frame Update reads the
 * speed in km/h and chooses between driving, full braking and reversing. Pressing reverse also
 * starts FastStopped, which holds full brakes until the car has nearly stopped.
 */
using UnityEngine;
using System.Collections;


public class CarController : MonoBehaviour {
	public WheelCollider front_left;
	public WheelCollider front_right;
	public WheelCollider back_left;
	public WheelCollider back_right;

	public Transform BL;
	public Transform BR;
	public Transform FL;
	public Transform FR;
	
	public float Torque;
	public float Speed;

	[SerializeField] private Transform COM;

	public float MaxSpeed = 200;
	public int  Brake = 10000;
	public float CoefAcceleration = 10;
	public float WheelAngleMax = 10f;
	public float DMax = 40f;
	public int _differentSign = -1;

	public bool Frienage;
	
	private Rigidbody rb;

	private GameManager _gm;

	public Transform _pointExitPlayer;

	private int _countJobCorutines = 0;

	void Start()
	{
		rb = GetComponent<Rigidbody>();
		rb.centerOfMass = COM.localPosition;

		_gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();

	}

	void Update()
	{
		// Rigidbody speed is in metres per second; multiplying by 3.6 gives km/h, the unit
		// MaxSpeed is compared in.
		Speed = rb.velocity.magnitude * 3.6f;
		
		if(Input.GetAxis("Vertical") > 0 && Speed <= MaxSpeed)
		{
			StopAllCoroutines();
			_countJobCorutines = 0;
			front_left.brakeTorque = 0;
			front_right.brakeTorque = 0;
			back_left.brakeTorque = 0;
			back_right.brakeTorque = 0;
			back_left.motorTorque = _differentSign * Torque * CoefAcceleration;
			back_right.motorTorque = _differentSign * Torque * CoefAcceleration;
		}
		
		if(Input.GetAxis("Vertical") <= 0 || Speed > MaxSpeed)
		{
		
			back_left.brakeTorque = Mathf.Infinity;
			back_right.brakeTorque = Mathf.Infinity;
			
			front_left.brakeTorque = Mathf.Infinity;
			front_right.brakeTorque = Mathf.Infinity;
			
			back_left.motorTorque = 0;
			back_right.motorTorque = 0;
		}
		
		if(Input.GetAxis("Vertical") < 0 && Speed <= MaxSpeed)
		{
			// In the same frame, the braking branch above has already zeroed motor torque. The
			// counter lets only one FastStopped run at a time, and a forward press stops it and
			// clears the counter.
			if(back_left.motorTorque <= 0 && _countJobCorutines == 0){

				StartCoroutine(FastStopped());

				_countJobCorutines +=1;

				Debug.Log("StartCoroutine(FastStopped());");
		
			}
			front_left.brakeTorque = 0;
			front_right.brakeTorque = 0;
			back_left.brakeTorque = 0;
			back_right.brakeTorque = 0;
		
			back_left.motorTorque = -1 * _differentSign * Torque * CoefAcceleration;
			back_right.motorTorque = -1 * _differentSign * Torque * CoefAcceleration;
		}

			
		// Steering range shrinks linearly with speed. With the default values it is 40 degrees at
		// rest, 25 at 100 km/h and 10 at MaxSpeed 200.
		float wheelAngle = (WheelAngleMax - DMax) / MaxSpeed * Speed + DMax;
		
		front_left.steerAngle = Input.GetAxis ("Horizontal") * wheelAngle;
		front_right.steerAngle = Input.GetAxis ("Horizontal") * wheelAngle;

	}

	IEnumerator FastStopped(){

		Debug.Log ("В корутине");

		// The coroutine resumes after Update each frame, so this braking overrides the reverse
		// torque and released brakes set there until Speed falls to 3 or below.
		while (Speed > 3) {

			back_left.brakeTorque = Mathf.Infinity;
			back_right.brakeTorque = Mathf.Infinity;
			front_left.brakeTorque = Mathf.Infinity;
			front_right.brakeTorque = Mathf.Infinity;
			
			back_left.motorTorque = 0;
			back_right.motorTorque = 0;

			Debug.Log ("корутина - " );

			yield return null;
		}
		
	}
}

/*
 * Drives a four-wheel vehicle from the Horizontal and Vertical axes each physics step. Vertical
 * becomes rear-wheel throttle or brake, depending on a reverse mode that switches only at rest.
 * Steering is ramped and clamped on one front collider, copied to the other, and mirrored onto the
 * wheel meshes.
 */
using UnityEngine;

public class Controls : MonoBehaviour {

	public WheelCollider rearWheel1;
	public WheelCollider rearWheel2;
	public WheelCollider frontWheel1;
	public WheelCollider frontWheel2;

	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelRL;
	public Transform wheelRR;

	public int steer_max =							20;
	public int motor_max = 							40;
	public int brake_max = 							100;
	public int steerSpeed =							20;
	
	private int 	steer;
	private int 	forward;
	private int 	back;
	private bool 	brakeRelease;
	private int 	motor;
	private int 	brake;
	private bool 	reverse;
	private int 	speed;
	
	void Start () {
		rigidbody.centerOfMass = new Vector3(0,-0.05f,0);
	}
	
	void FixedUpdate () {

		// Truncated to int, so this reads 0 below 1 unit per second.
		speed = (int)rigidbody.velocity.sqrMagnitude;
		steer = (int)Input.GetAxis("Horizontal");
		// The int cast truncates toward zero, so input is 1 only at full deflection; 0.9 gives 0.
		forward = (int)Mathf.Clamp(Input.GetAxis("Vertical"), 0, 1);
		back = (int)(-1*Mathf.Clamp(Input.GetAxis("Vertical"), -1, 0));


		// A direction change is armed only when the car is at rest with no pedal held.
		if (speed == 0 && forward==0 && back==0)
		{
			brakeRelease = true;
		}
		if (speed==0 && brakeRelease)
		{
			if (back>0)
			{
				reverse = true;
			}
			if (forward>0)
			{
				reverse=false;
			}
		}
		
		// In reverse the roles swap: back drives backwards and forward brakes.
		if (reverse)
		{
			motor = -1*back;
			brake = forward;
		}
		else
		{
			motor = forward;
			brake = back;
		}
		
		// Braking disarms the switch, so after braking to a stop the pedals must be released
		// before the direction can change.
		if(brake>0)
		{
			brakeRelease=false;
		}

		rearWheel1.motorTorque = motor_max * motor;
		rearWheel2.motorTorque = motor_max * motor;
		rearWheel1.brakeTorque = brake_max * brake;
		rearWheel2.brakeTorque = brake_max * brake;


			// turn the wheels
		if (steer == 0 && frontWheel1.steerAngle!=0)
		{
			// With no steer input the angle returns toward zero at steerSpeed degrees per second,
			// for example 20 × 0.02 s = 0.4 degrees per step. It snaps to zero once within one
			// step.
			if(Mathf.Abs(frontWheel1.steerAngle)>steerSpeed*Time.deltaTime)
			{
				if (frontWheel1.steerAngle>0)
				{
					frontWheel1.steerAngle = frontWheel1.steerAngle - steerSpeed*Time.deltaTime;
				}
				else
				{
					frontWheel1.steerAngle = frontWheel1.steerAngle + steerSpeed*Time.deltaTime;
				}
			}
			else
			{
				frontWheel1.steerAngle = 0;
			}
		}
		else
		{
			frontWheel1.steerAngle = frontWheel1.steerAngle + steer*steerSpeed*Time.deltaTime;
			if(frontWheel1.steerAngle > steer_max)
			{
				frontWheel1.steerAngle = steer_max;
			}
			if(frontWheel1.steerAngle < -1 * steer_max)
			{
				frontWheel1.steerAngle = -1 * steer_max;
			}
		}

		frontWheel2.steerAngle = frontWheel1.steerAngle;

		       //wheels turn at the same time

		     wheelFL.localEulerAngles =
		
		    new Vector3(wheelFL.localEulerAngles.x,
		                
		    frontWheel1.steerAngle, 
		                
		    wheelFL.localEulerAngles.z);

		    wheelFR.localEulerAngles =
		                
		    new Vector3(wheelFR.localEulerAngles.x,
		                
		    frontWheel2.steerAngle, 
		                
		    wheelFR.localEulerAngles.z);
		
		// rpm × 360 / 60 gives degrees per second, hence the factor 6.
		wheelFR.Rotate(0, 0, frontWheel1.rpm * -6 * Time.deltaTime);
		wheelFL.Rotate(0, 0, frontWheel2.rpm * -6 * Time.deltaTime);

		wheelRR.Rotate(0, 0, rearWheel1.rpm * -6 * Time.deltaTime);
		wheelRL.Rotate(0, 0, rearWheel2.rpm * -6 * Time.deltaTime);
	}

	void SteerRightUp () {
		steer = 0;
	}
	void SteerLeftUp () {
		steer = 0;
	}
	void ReverseUp () {
		back = 0;
	}
	void AcceleratorUp () {
		forward = 0;
	}


}

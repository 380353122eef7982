/*
 * Each frame sets both front wheel colliders' steer angle to the steering wheel's clamped value
 * times Smoothness.
 */
using UnityEngine;

public class VehicleRotate : MonoBehaviour {	
	public SteeringWheel SW;
	private float RotateValue;
	public WheelCollider[] FrontWheels;
	public float Smoothness=30f;
	// Update is called once per frame
	void Update () {
	RotateValue = SW.GetClampedValue();
	FrontWheels[0].steerAngle=RotateValue*Smoothness;
	FrontWheels[1].steerAngle=RotateValue*Smoothness;
	}
}

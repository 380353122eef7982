using UnityEngine;

/// <summary>
/// A plain class, not a component, holding default sensor values.
/// </summary>
public class RaycastValues{

	//for raycast sensor values 

	public static RaycastValues instance;

	public float distanceFromBody = 2.6f;
	public float SensorLength = 20;
	public float RightAngle = 14.8f,Leftangle = 13.5f;
	public float Rightsensorlength = 0.72f,leftSensorlength = 0.78f;

	// concept of singletone design pattern to get object only once and take the values.
	public static RaycastValues Instance
	{
		get{
			// Created on first access; later calls return the same object.
			if (instance == null) {

				instance = new RaycastValues ();
			}
			return instance;
		}
	}

}

/*
 * Drives a four-wheeled AI car around a loop of waypoint transforms. Each frame Update casts up to
 * three forward rays (centre, then right, then left) and brakes if one of them reports an
 * obstacle; otherwise it sets motor torque on all four wheel colliders and spins the tyre meshes.
 * Steering then turns the whole body toward the current waypoint, which advances and wraps once
 * the car is within AreaforChangePAth of it. The wheels and tyre arrays are read at indices 0 to
 * 3, so each needs at least four entries.
 */
using UnityEngine;

public class TrafficCarController : MonoBehaviour {
       //accessing all the wheels and tyres
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
      //car properties
	public float enginePower;
	public float power;
	public float brake;
	public float steer;   // to control Steeing


       public float maxSteer = 30f;
      //setting divider for steering angle
	public float divider = 30f;
	public bool isForwardGear;
	
	
	bool apply_gas;
	bool apply_brakes;
	public Vector3 CenterOfMAss;
	[HideInInspector]
	public int waypoint;
	//accesing waypoints
	public Transform[] target;
	public Quaternion rotation;
	public Transform temp;





         // ray cast 
	RaycastHit hit;
	public float AreaforChangePAth;
	public float Rayheight;
	public float RightSensorlength;
	public float distancrFromBody;
	public float LeftSensorlength;
	public float RightAngle;
	public float LeftAngle;
      // Use this for initialization
	void Start () {
		apply_gas=true;
		apply_brakes=false;
		// divider becomes 270 divided by the saved "steer" preference, which defaults to 15,
		// giving 18 when nothing is saved; this class does not read divider again.
		divider=270f/PlayerPrefs.GetInt("steer",15);
		// The inspector value replaces the Rigidbody's computed centre of mass, in the car's local
		// space.
		GetComponent<Rigidbody>().centerOfMass = CenterOfMAss;
	}
	
	// Update is called once per frame
	void Update () {
		// The centre ray starts Rayheight above the pivot and reaches 10 units straight ahead; any
		// hit stops the gas, whatever its tag.
		if(Physics.Raycast(transform.position+transform.up*Rayheight,transform.forward,out hit,10f)){
	        Debug.DrawLine(transform.position+transform.up*Rayheight,hit.point,Color.red);
	        if(hit.collider.gameObject)
			{
				apply_gas=false;
			}
	    }
		else if(Physics.Raycast(transform.position+transform.right*RightSensorlength+transform.forward*distancrFromBody+transform.up*Rayheight,Quaternion.AngleAxis(RightAngle,transform.up)*transform.forward,out hit,10f)){
	        Debug.DrawLine(transform.position+transform.right*RightSensorlength+transform.forward*distancrFromBody+transform.up*Rayheight,hit.point,Color.red);
			// The side rays start offset sideways by the sensor length and forward by
			// distancrFromBody, angled outward about the car's up axis. They are cast only when
			// the rays before them miss, and hits tagged Grass or Street are ignored so road and
			// verge don't stop the car.
			if(hit.collider.tag!="Grass" && hit.collider.tag!="Street")
			{
				apply_gas=false;
			}
	    }
		else if(Physics.Raycast(transform.position+-transform.right*LeftSensorlength+transform.forward*distancrFromBody+transform.up*Rayheight,Quaternion.AngleAxis(-LeftAngle,transform.up)*transform.forward,out hit,10f)){
	        Debug.DrawLine(transform.position+-transform.right*LeftSensorlength+transform.forward*distancrFromBody+transform.up*Rayheight,hit.point,Color.red);
			// The left ray mirrors the right one, using LeftSensorlength and a negated LeftAngle.
			if(hit.collider.tag!="Grass" && hit.collider.tag!="Street")
			{
				apply_gas=false;
			}
	    }
		
		// Braking and driving never both run in one frame; apply_gas is set back to true below, so
		// each frame starts in drive mode unless a ray hits again.
		if(apply_gas==false)
		{
			BrakesTheCAr();
		}
		if(apply_gas==true)
		{
			 // This 0.6 is multiplied by enginePower in CollidersPower, so enginePower 500 gives
			 // 300 motor torque per wheel.
			 power=0.6f;
			 //controlling wheels power
			 CollidersPower();
			         //wheeel rotation
					WheelRotation();
			 // temp is updated to the current waypoint only on frames when the car drives.
			 temp=target[waypoint];	
		}
		apply_gas=true;
		//steering the car
		SteerTheCar();
	}
	
	//this function is used to access the any wheel collider
	WheelCollider GetCollider (int n) {
		// The WheelCollider is fetched again on each call, so every wheels[n] must carry one.
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	void SteerTheCar(){

			// The target is taken at the car's own height, so height differences don't count
			// toward the distance check below.
			Vector3 relativeVector = new Vector3(target[waypoint].transform.position.x, this.transform.position.y, target[waypoint].transform.position.z);
			Vector3 localPos = transform.InverseTransformPoint(relativeVector);
			float angle = localPos.x/localPos.magnitude * 25;
			
			//changing the target
			if (localPos.magnitude < AreaforChangePAth)
			{
		        // Incrementing and then testing for equality wraps the index: with 5 waypoints,
		        // index 4 becomes 5 and is reset to 0, so target[waypoint] below stays in range.
		        if(waypoint<target.Length)
				{
					waypoint++;	
				}
				if(waypoint==target.Length)
				{
					waypoint=0;		
				}			
			}
			//setting the rotation to move from one point to another point
			Quaternion Rotation = Quaternion.LookRotation(target[waypoint].transform.position-transform.position);
			// Slerping by deltaTime × 2 turns the body part of the remaining angle each frame; the
			// wheel colliders' steer angles are not used.
			transform.rotation=Quaternion.Slerp(transform.rotation,Rotation,Time.deltaTime*2f);
	  }
	//getting colliders power
	void CollidersPower(){
		// Update resets power to 0.6 before every call, so this product does not compound across
		// frames.
		power = power * enginePower;
		
		// Brake torque must be cleared first, because BrakesTheCAr leaves it set on all four
		// wheels.
		GetCollider(0).brakeTorque = 0;
		GetCollider(1).brakeTorque = 0;
		GetCollider(2).brakeTorque = 0;
		GetCollider(3).brakeTorque = 0;
		GetCollider(0).motorTorque=(power);
		GetCollider(1).motorTorque=(power);
		GetCollider(2).motorTorque=(power);
		GetCollider(3).motorTorque=(power);
		
		
	}
	
	//used to break the torque of wheels at any situtaion
	void BrakesTheCAr(){
		GetCollider(0).motorTorque=(0);
		GetCollider(1).motorTorque=(0);
		GetCollider(2).motorTorque=(0);
		GetCollider(3).motorTorque=(0);
		// Brake torque is half the body's mass on each wheel: a 1500 kg car gets 750.
		GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;
		GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;
		GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;
		GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass*0.5f;		
	}
	void WheelRotation(){
		// rpm × 6 turns revolutions per minute into degrees per second (360 / 60), so each mesh
		// follows its collider's spin; this only runs while driving.
		tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
		tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
		tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
		tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
	}
}

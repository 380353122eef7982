using UnityEngine;

/// <summary>
/// Casts three rays each frame; hits are only drawn and logged.
/// </summary>
public class RaycastHiter : MonoBehaviour {
    //raycast sensors, only one type of sensor is used
	// Use this for initialization
    private RaycastHit hit;
    public float distancrFromBody;
    public float SensorLength;
    Vector3 pos;
    public float RightAngle, LeftAngle;
    public float RightSensorlength,LeftSensorlength;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        CenterSensor();
	}

    //works forward directional sensors to detect  collider on its track
    void CenterSensor(){
        pos = transform.forward; //  drecting to its forward

        // The ray starts distancrFromBody ahead of the pivot, so colliders in that gap are missed.
        if (Physics.Raycast(transform.position + transform.forward * distancrFromBody, pos, out hit, SensorLength))
        {

            Debug.DrawLine(transform.position + transform.forward * distancrFromBody, hit.point, Color.red);
            Debug.Log(hit.collider.name);
        }

        // The right ray starts RightSensorlength to the right and turns RightAngle degrees about
        // up. The left ray mirrors this with a negated angle. hit is shared, so it ends holding
        // the last ray that hit.
        if (Physics.Raycast(transform.position + transform.right * RightSensorlength + transform.forward * distancrFromBody, Quaternion.AngleAxis(RightAngle, transform.up) * transform.forward, out hit, SensorLength))
        {

            Debug.DrawLine(transform.position + transform.right * RightSensorlength + transform.forward * distancrFromBody, hit.point, Color.red);
            Debug.Log(hit.collider.name);
        }

        if (Physics.Raycast(transform.position + -transform.right * LeftSensorlength + transform.forward * distancrFromBody, Quaternion.AngleAxis(-LeftAngle, transform.up) * transform.forward, out hit, SensorLength))
        {

            Debug.DrawLine(transform.position + -transform.right * LeftSensorlength + transform.forward * distancrFromBody, hit.point, Color.red);
            Debug.Log(hit.collider.name);
        }




    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame moves up to three crane parts, each only while its flag on CraneWrokingToolInput is
/// set. A slider above 0.5 moves one way, below 0.5 the other way, and exactly 0.5 holds still.
/// </summary>
public class Longcraneworking : MonoBehaviour {

    public GameObject CraneUperPart;   //uper part of the crane , which rotates
    public GameObject CraneUperBar;     // The upper part of Crane's boom.
    public GameObject craneextendedbaar;    // baar of crane , which can extend

    public GameObject CraneController;

    bool rotatecrane = false,rotateup=false,craneextend=false;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update(){
        // rotation of the crane on anticlockwaste and clockwaste directions
        if (CraneWrokingToolInput.rotatecraneflag)
        {
            Debug.Log("rotation");
            // Sliders are found by name every frame, so the scene objects must keep the names
            // "CraneUpperRoate", "CraneDipper" and "CraneBoom".
            if (GameObject.Find("CraneUpperRoate").GetComponent<Slider>().value > 0.5)
            {
                // Turns 10 degrees per second around local Y, scaled by deltaTime; at 60 fps each
                // frame turns about 0.17 degrees.
                CraneUperPart.transform.Rotate(new Vector3(0, Time.deltaTime * 10, 0));
            }
            else if (GameObject.Find("CraneUpperRoate").GetComponent<Slider>().value < 0.5)
            {
                CraneUperPart.transform.Rotate(new Vector3(0, Time.deltaTime * -10, 0));
            }
        }
        //rotation up and down in a limit
        if (CraneWrokingToolInput.rotateupflag)
        {
            if (GameObject.Find("CraneDipper").GetComponent<Slider>().value > 0.5)
            {
                // The limits compare the quaternion's x component, not an angle in degrees.
                if (CraneUperBar.transform.localRotation.x >= -0.2754253)   //limit of the dipper is checked
                {
                    CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime * -10, 0, 0));
                }
            }
            else if (GameObject.Find("CraneDipper").GetComponent<Slider>().value < 0.5)
            {
                if (CraneUperBar.transform.localRotation.x <= -0.009537593) //limit of the dipper is checked
                {
                    CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime * 10, 0, 0));
                }
            }
        }
		//extend the crane in a finite way
        if (CraneWrokingToolInput.craneextendflag)
        {
            Debug.Log("extended : " + craneextendedbaar.transform.localPosition.z);
            // The extending bar's local yaw is forced to 355 degrees every frame while extend mode
            // is on.
            craneextendedbaar.transform.localRotation = Quaternion.Euler(0, 355, 0);
            if (GameObject.Find("CraneBoom").GetComponent<Slider>().value > 0.5)
            {
                if (craneextendedbaar.transform.localPosition.z <= 6.570358)
                {
                    // Moves 1 local unit per second along z. The bound is checked before the step,
                    // so z can pass 6.570358 by one frame's step.
                    craneextendedbaar.transform.localPosition = new Vector3(craneextendedbaar.transform.localPosition.x, craneextendedbaar.transform.localPosition.y, Time.deltaTime + craneextendedbaar.transform.localPosition.z);
                }
            }
            else if (GameObject.Find("CraneBoom").GetComponent<Slider>().value < 0.5)
            {
                // Retracts toward z 4.986849 and, like extending, can pass the bound by one
                // frame's step.
                if (craneextendedbaar.transform.localPosition.z >= 4.986849)
                {
                    craneextendedbaar.transform.localPosition = new Vector3(craneextendedbaar.transform.localPosition.x, craneextendedbaar.transform.localPosition.y, -1 * Time.deltaTime + craneextendedbaar.transform.localPosition.z);
                }
            }
        }
    }
}

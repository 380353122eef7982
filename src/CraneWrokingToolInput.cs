/*
 * Turns three UI sliders into one shared signed speed plus flags for rotating, raising and
 * extending the crane, all static so other scripts read them directly. Each slider handler
 * overwrites speed and sets its flag, and ReleaseRotateButton recentres the sliders at 0.5 and
 * clears every flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraneWrokingToolInput : MonoBehaviour {

	public static bool rotatecraneflag = false;
	public static bool rotateupflag;
	public static bool craneextendflag;
	public static float speed;
	// Use this for initialization
	void Start () {
		rotatecraneflag = false;
		rotateupflag = false;
		craneextendflag = false;
		speed = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void RoateCrane()
	{
		// Maps slider 0..1 to -1..1: 0.75 gives 0.75 / 0.5 - 1 = 0.5, and the 0.5 centre gives 0.
		speed = GameObject.Find ("CraneUpperRoate").GetComponent<Slider>().value/0.5f-1;
		Debug.Log ("rotate again");
		rotatecraneflag = true;
	}

	public void RotateOnPressButton()
	{
		Debug.Log ("in f-u kndfdksfjk-ds-");
	}

	public void ReleaseRotateButton()
	{
		Debug.Log ("released");
		GameObject.Find ("CraneUpperRoate").GetComponent<Slider>().value = 0.5f;
		GameObject.Find ("CraneDipper").GetComponent<Slider>().value = 0.5f;
		GameObject.Find ("CraneBoom").GetComponent<Slider>().value = 0.5f;
		rotatecraneflag = false;
		rotateupflag = false;
		craneextendflag = false;
	}

	public void RotateUp()
	{
		speed = GameObject.Find ("CraneDipper").GetComponent<Slider>().value/0.5f-1;
		rotateupflag = true;
	}

	public void CraneExtend()
	{
		speed = GameObject.Find ("CraneBoom").GetComponent<Slider>().value/0.5f-1;
		craneextendflag = true;
	}

	public void CraneTool()
	{
	}
}

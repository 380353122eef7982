using UnityEngine;
using UnityEngine.UI;

public class CraneController : MonoBehaviour {
	public Slider upSlider;
	private float upSliderValue;
	public Transform lifer;
	// Use this for initialization
	void Start () {
		LiftUpWards ();
	}
	
	// Update is called once per frame
	void Update () {
		upSliderValue = upSlider.value;
		// A slider value in 0..1 maps to a pitch of 0..90 degrees, e.g. 0.5 gives 45.
		lifer.localRotation = Quaternion.Euler (upSliderValue*90,0,0);


	}

	public void LiftUpWards()
	{
	} 

}

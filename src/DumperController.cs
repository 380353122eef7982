/*
 * Tilts a dumper's back body and back door from two UI scrollbars, easing each part toward a fixed
 * local angle every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DumperController : MonoBehaviour {

	public Transform BackBody;
	public Transform BackDoor;

	public Scrollbar BackBodyScroller;
	public Scrollbar BackDoorScroller;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Below 0.5 the body eases to -20° on x and above 0.5 to 45°; at exactly 0.5 neither branch
	// runs, so it holds its angle. The step is 10° per second, so going from 0° to 45° takes about
	// 4.5 s.
	if (BackBodyScroller.value < 0.5f) {
						Quaternion target = Quaternion.Euler (-20, 0, 0);
						BackBody.localRotation = Quaternion.RotateTowards (BackBody.localRotation, target, Time.deltaTime * 10); 
				}

		if (BackBodyScroller.value > 0.5f) {
			
			Quaternion target = Quaternion.Euler (45, 0, 0);
			BackBody.localRotation = Quaternion.RotateTowards (BackBody.localRotation, target, Time.deltaTime * 10); 
	}



		// Below 0.5 the door heads toward -100° on x and above 0.5 back to 0°, at the same 10° per
		// second.
		if (BackDoorScroller.value < 0.5f) {
			Quaternion target = Quaternion.Euler (-100, 0, 0);
			BackDoor.localRotation = Quaternion.RotateTowards (BackDoor.localRotation, target, Time.deltaTime * 10); 
				}

		if (BackDoorScroller.value > 0.5f) {
			Quaternion target = Quaternion.Euler (0, 0, 0);
			BackDoor.localRotation = Quaternion.RotateTowards (BackDoor.localRotation, target, Time.deltaTime * 10); 
		}





				} //Update


	/// <summary>
	/// Recentering both scrollbars at exactly 0.5 makes Update stop moving either part.
	/// </summary>
	public void Neutral(){
		BackBodyScroller.value = 0.5f;
		BackDoorScroller.value = 0.5f;
		}

}

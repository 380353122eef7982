using UnityEngine;

/// <summary>
/// Turns the pointer arrow to face the current target, which starts as point and can be changed
/// with changeArrow.
/// </summary>
public class direction : MonoBehaviour {
		public Transform point;
		Transform target;
	// Use this for initialization
	void Start () {
		target=point;
	}
	
	// Update is called once per frame
	void Update () {		
			transform.LookAt(target);
	}
	
	public void changeArrow(Transform newtarget)
	{
		target=newtarget;
	}
}

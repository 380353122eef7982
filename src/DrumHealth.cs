using UnityEngine;

public class DrumHealth : MonoBehaviour {

	private int count=0;
	public GameObject fire;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Fire is turned on once three bullet hits have been counted; once active, it stays
		// active.
		if (count >= 3) {
				fire.SetActive(true);
				}
		
	}


	void OnCollisionEnter(Collision other)
	{ if (other.collider.tag == "bullet") {
			// Each collision with an object tagged "bullet" adds one hit.
			count+=1;
		
		}
		
	}
}

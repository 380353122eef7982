/*
 * Move_backward sets isDrop, plays "Move_Walk225" on each passenger's Animation, and schedules
 * Disable after 2 s, which hides every passenger. While isDrop is true, Update moves each
 * passenger along its own z axis at Speed units per second.
 */
using UnityEngine;

public class CharacterBackward : MonoBehaviour {
	public float Speed = 1f;
	public GameObject MapPointer;
	public GameObject[] passengers;
	public bool isMove = false;
	public bool isDrop = false;
	// Use this for initialization
	void Start () {
		isMove = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isDrop) {
			foreach(var item in passengers){
				item.gameObject.transform.Translate(0f,0f,Time.deltaTime*Speed);
			}
		}
	}
	void Disable () {
		foreach(var item in passengers){
			item.SetActive(false);
		}
	}
	public void Move_backward(){
		isDrop = true;
		foreach(var item in passengers){
			Debug.Log("forward");
			item.gameObject.transform.Translate(0f,0f,Time.deltaTime*Speed);
			item.GetComponent<Animation> ().Play ("Move_Walk225");
			// Called inside the loop, so Disable is queued once per passenger.
			Invoke("Disable",2f);
		}
	}
}

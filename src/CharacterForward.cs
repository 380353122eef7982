/*
 * Move_forward sets isMove and plays "Move_Walk225" on every passenger. From then on, Update moves
 * each passenger along its own z axis at Speed units per second. isDrop is static, so every
 * instance shares it.
 */
using UnityEngine;

public class CharacterForward : MonoBehaviour {
	public float Speed = 1f;
	public GameObject MapPointer;
	public GameObject[] passengers;
	public bool isMove = false;
	public static bool isDrop = false;
	// Use this for initialization
	void Start () {
		isMove = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isMove) {
			foreach(var item in passengers){
				item.gameObject.transform.Translate(0f,0f,Time.deltaTime*Speed);
			}
		}
	}
	void Disable () {
		// Hides this object, not the passengers.
		gameObject.SetActive(false);
	}
	public void Move_forward(){
		isMove = true;
		foreach(var item in passengers){
			Debug.Log("forward");
			item.GetComponent<Animation> ().Play ("Move_Walk225");
		}
	}
}

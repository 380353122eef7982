using UnityEngine;

public class SnowHolding : MonoBehaviour {
	public GameObject InsideHeap;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only logs a collision with a heap; InsideHeap is not touched here.
	/// </summary>
	void OnCollisionEnter(Collision other){
		if (other.collider.tag == "heap") {
			Debug.Log("enteredddd in heappppppp");
		}
	}
}

/*
 * Each frame casts a ray straight down from this object. On hitting a collider tagged
 * "parkingover" it hides that object, freezes its own Rigidbody and asks the GameController on
 * "_GameManager" for game-over message 2.
 */
using UnityEngine;

public class DumperDetection : MonoBehaviour {

	RaycastHit hit;
	public GameObject positionObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Physics.Raycast (transform.position, -transform.up, out hit))
			if(hit.collider.tag == "parkingover")
			{
			Debug.Log("parkeed");
			// Deactivating the marker keeps later raycasts from hitting it again, so the message
			// is sent once per marker.
			hit.collider.gameObject.SetActive(false);
			this.GetComponent<Rigidbody>().isKinematic = true;
			
			GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
				}
		}
	}

using UnityEngine;
using UnityEngine.UI;
public class BusLife : MonoBehaviour {
	public Text life;
	int crashes = 3;
	public AudioClip CollideSound;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnCollisionEnter(Collision other) {
		// The tag match is case-sensitive. Untagging the other car means it can only cost one
		// crash.
		if(other.collider.tag == "traffic")
		{
			GameObject.Find("UiCamera").GetComponent<GameController>().GetComponent<AudioSource>().PlayOneShot (CollideSound);
			other.collider.tag = "Untagged";
			crashes--;
		}
		// Set after the count, so the label shows the crashes left after this hit.
		life.text = crashes.ToString();
		// Game over fires only at exactly zero, after the third counted crash.
		if(crashes == 0){
			GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(3);
		}
	}
}

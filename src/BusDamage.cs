using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Four lives. Each hit by a "Traffic"-tagged collider costs one life and 200 points.
/// </summary>
public class BusDamage : MonoBehaviour {
	public Text Life;
	int Health = 4;
	public AudioClip CollideSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Life.text = Health.ToString();
		// Checked every frame; once health reaches zero, GameOverMessage(3) is sent and the
		// script switches itself off, so it is sent once.
		if(Health <= 0){
			
			GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(3);
			enabled = false;
		}
	}
	void OnCollisionEnter (Collision other) {
		if(other.collider.tag == "Traffic"){
			// A missing "Score" reads 0, so the first hit stores -200.
			PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 200);
			GameObject.Find("UiCamera").GetComponent<AudioSource>().PlayOneShot(CollideSound);
			Health--;
		}
	}
}

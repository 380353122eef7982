/*
 * Fires the jeep's gun when a UI button calls FireBtnClick. The click shows the muzzle spark for
 * 0.09 s, shows the pressed button sprite for 0.1 s, plays the fire sound through the AudioSource
 * next to the GameController on "UiCamera", and 0.05 s later spawns a "Bullet" prefab at the
 * muzzle. The click also sets isFire, so the next Update casts one 90-unit ray along this object's
 * forward and records the hit point if it strikes an "enemy"-tagged collider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ArmyJeepFire : MonoBehaviour {
	bool isFire = false;
	Quaternion bulletRotation = new Quaternion(0.7f,0f, 0f ,0.7f);
	RaycastHit hit;
	public GameObject spark;
	GameObject instantiatedBullet;
	public Transform muzzleTransform;
	public GameObject fireBtn;
	public Sprite fireSprite;
	public Sprite firePressed;
	public AudioClip fireSound;
	GameObject bullet;
	Vector3 HitPosition;
	// Use this for initialization
	void Start () {
		// DelayedShot instantiates this loaded prefab, so Start must run before the first shot.
		bullet = (GameObject)Resources.Load("Bullet");
	}
	
	// Update is called once per frame
	void Update () {
		if (isFire) {
			if(Physics.Raycast(this.transform.position,this.transform.forward,out hit, 90)){
				Debug.DrawRay(this.transform.position,this.transform.forward*90, Color.red);
				if(hit.collider.tag == "enemy"){
					HitPosition = hit.point;
				}
			}
			// Cleared after one frame, so each click gives exactly one ray check.
			isFire = false;

		}

	

	
	}
	
	public void FireBtnClick(){
		
		isFire = true;
		spark.SetActive(true);
		StartCoroutine(DisableSpark ());
		StartCoroutine(ChangeSprite ());
		GameObject.Find("UiCamera").GetComponent<GameController>().GetComponent<AudioSource>().PlayOneShot (fireSound);
		StartCoroutine(DelayedShot(0.05f));
	}
	
	IEnumerator DisableSpark(){
		yield return new WaitForSeconds(0.09f);
		spark.SetActive(false);
	}
	
	IEnumerator DelayedShot(float delay){
		yield return new WaitForSeconds(delay);
		instantiatedBullet =  (GameObject)  Instantiate(bullet,muzzleTransform.position,muzzleTransform.rotation);
		// TransformDirection ignores scale, so the bullet leaves at 100 units per second along the
		// muzzle's forward.
		instantiatedBullet.GetComponent<Rigidbody>().velocity = muzzleTransform.TransformDirection(Vector3.forward * 100);
		
		StopCoroutine ("DelayedShot");
	}

	IEnumerator ChangeSprite(){
		fireBtn.GetComponent<Image>().sprite = firePressed;
		yield return new WaitForSeconds(0.1f);
		fireBtn.GetComponent<Image>().sprite = fireSprite;
	}
	
}

using UnityEngine;
using System.Collections;

public class EnemyHealth : MonoBehaviour {

	private int count;
	public HitInRange range_script;
	public GameObject fire;
	private bool once;
	public bool destroyed;
	public AudioClip BlastSound;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  // Triggers one time only, at 12 hits or more, as two hits can land in one frame; once
	  // keeps it from running again later.
	  if(count >= 12 && once == false) {
			once = true;
			fire.SetActive(true);
            StartCoroutine(DelayedUntagged());

            // Gathers colliders within 30 units before the blast, and this object's own collider
            // can be among them.
            Collider[] nearbyColliders = Physics.OverlapSphere(transform.position, 30);

            GameObject.Find("UiCamera").GetComponent<GameController>().GetComponent<AudioSource>().PlayOneShot(BlastSound);

            // Pushes itself with a much larger force than the 4000 used on neighbours below.
            this.GetComponent<Rigidbody>().AddExplosionForce(680000f, transform.position, 200, 6f);

            foreach (Collider nearbyCollider in nearbyColliders)
            {
                // Set inside the loop, so it stays false if the sphere finds no colliders.
                destroyed = true;

                Rigidbody explode = nearbyCollider.transform.GetComponent<Rigidbody>();

                if (explode)
                {
                    Debug.Log("force added");
                    explode.AddExplosionForce(4000.0f, transform.position, 200.0f, 3.0f);
                }
            }

            range_script.enabled = false;
		}//count

     
	}//Update

    /// <summary>
    /// The tag is removed after two seconds so the destroyed target stops counting as tagged while
    /// its fire plays.
    /// </summary>
    private IEnumerator DelayedUntagged()
    {
        yield return new WaitForSeconds(2);
        gameObject.tag = "Untagged";

    }

    public void DamageHealth(){
		count+=1;
		Debug.Log (count);
		}
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.tag == "bullet") {
			count+=1;
		}

	}
}

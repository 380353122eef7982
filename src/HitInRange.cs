/*
 * Turret behaviour: every frame it looks for an object tagged "armytank" within 65 units and turns
 * to face it. While it is in range and its cooldown has elapsed, it raycasts forward to damage
 * whatever it hits and spawns a bullet 0.1 s later. IsFire is the cooldown flag; Invoke sets it
 * back after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitInRange : MonoBehaviour
{
	public float RangeDistance;
	private RaycastHit hit;
	private bool IsInRange;
	private bool IsFire;
	private GameObject instantiatedBullet;
	public Transform muzzleTransform;
	private GameObject bullet;

	// Use this for initialization
	void Start()
	{
		IsFire = true;
		bullet = (GameObject)Resources.Load("Bullet");
	}

	// Update is called once per frame
	void Update()
	{
		// IsInRange here still holds the previous frame's result, because the sphere check runs
		// later in this method.
		if (IsInRange && IsFire)
		{
			if (Physics.Raycast(transform.position, transform.forward, out hit, 65))
			{
				Debug.DrawRay(transform.position, transform.forward * 60, Color.green);
				StartCoroutine(DelayedShot(0.1f));
				// DontRequireReceiver lets a hit on an object with no ArmyHealthDamage method pass
				// without an error.
				hit.collider.SendMessage("ArmyHealthDamage", SendMessageOptions.DontRequireReceiver);
			}
			// The cooldown starts even when the ray hits nothing.
			IsFire = false;
			Invoke("WaitandFire", 0.5f);
		}
		Collider[] collides = Physics.OverlapSphere(transform.position, 65);
		foreach (Collider collide in collides)
		{
			if (collide.gameObject.tag == "armytank")
			{
				transform.LookAt(collide.gameObject.transform);
				IsInRange = true;
				break;
			}
			else
			{
				// Each collider before a tank sets this to false; if the sphere finds no colliders
				// at all, IsInRange keeps its old value.
				IsInRange = false;
			}
		}
	}

	void WaitandFire()
	{
		IsFire = true;
	}

	IEnumerator DelayedShot(float delay)
	{
		yield return new WaitForSeconds(delay);
		instantiatedBullet = (GameObject)Instantiate(bullet, muzzleTransform.position, muzzleTransform.rotation);
		// Sets the bullet speed to 150 along the muzzle's forward axis.
		instantiatedBullet.GetComponent<Rigidbody>().velocity = muzzleTransform.TransformDirection(Vector3.forward * 150);
		StopCoroutine("DelayedShot");
	}
}

using UnityEngine;

public class WaterManager : MonoBehaviour {

	/// <summary>
	/// A particle hit on an object tagged Fire reduces that fire's particles.
	/// </summary>
	void OnParticleCollision (GameObject other) {
		if(other.GetComponent<Collider>().gameObject.tag=="Fire")
		   	other.gameObject.GetComponent<ParticleSettings>().DecreaseParticles();
		
	}

}

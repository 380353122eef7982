using UnityEngine;

public class Cultivate : MonoBehaviour {


	public Material Watered;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Cultivate")
		{
			// Contact with a cultivator only shows the renderer. Watering also swaps the material
			// and retags the patch as "changed".
			GetComponent<MeshRenderer>().enabled=true;
		}
		if(other.gameObject.tag=="Watering")
		{
			GetComponent<MeshRenderer>().material = Watered;
			GetComponent<MeshRenderer>().enabled=true;
			transform.gameObject.tag = "changed";
		}
	}
}

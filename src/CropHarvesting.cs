using UnityEngine;

public class CropHarvesting : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="crop")
		{
			// Only crops that carry ActivateBundle spawn a bundle. Every crop that is hit gets
			// hidden either way.
			if(other.GetComponent<ActivateBundle>())
			{
				other.GetComponent<ActivateBundle>().ActiveBundle();
			}
			other.gameObject.SetActive(false);
		}
	}
}

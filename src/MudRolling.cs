using UnityEngine;

public class MudRolling : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public Material mud_material;
	/// <summary>
	/// Rolling over a mud plane repaints it, and touching a muddrop hides that drop.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{




		if (other.tag == "mudplane")
		{
			other.GetComponent<MeshRenderer>().material = mud_material;
		}



		if (other.tag == "muddrop")
		{
			other.gameObject.SetActive(false);
		}
	}
}

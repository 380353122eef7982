using UnityEngine;

public class PickMud : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public GameObject[] InsideChild;
	int Times;
	public GameObject inside_child;
	/// <summary>
	/// This flag is static and shared. MudPiece reads it and clears it when the load is dropped.
	/// </summary>
	public static bool isPicked;
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "mud")
		{
			// Rescales the picked pile, then hides it and shows the load carried inside.
			other.transform.localScale = new Vector3(0.6f, 0.6f, 0.5f);

			isPicked = true;

			other.gameObject.SetActive(false);
			inside_child.SetActive(true);
			Debug.Log("sdfsdfsdf");
		}
	}
}

using UnityEngine;

public class FeulUp : MonoBehaviour
{

	Timer timer_script;
	// Use this for initialization
	void Start()
	{
		timer_script = GameObject.Find("TimerGame").GetComponent<Timer>();
	}

	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// Only objects tagged "feul" react, and they are hidden on first contact.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "feul")
		{


			Debug.Log("triggered");
			other.gameObject.SetActive(false);

		}
	}
}

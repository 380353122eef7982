using UnityEngine;

public class LapHandler : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Only logs when this trigger meets an object tagged "FirstLap".
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "FirstLap")
		{
			Debug.Log("LapOneComplete");
		}
	}
}

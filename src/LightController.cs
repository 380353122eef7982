using UnityEngine;

public class LightController : MonoBehaviour
{
	public GameObject[] BackLights;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Entry points for brake press and release; both step through every BackLights bulb.
	/// </summary>
	public void BrakePress()
	{
		foreach (GameObject bulb in BackLights)
		{
			bulb.SetActive(true);
		}
	}

	public void BrakePressEnded()
	{
		foreach (GameObject bulb in BackLights)
		{
			bulb.SetActive(false);
		}
	}
}

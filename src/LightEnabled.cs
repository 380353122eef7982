using UnityEngine;

public class LightEnabled : MonoBehaviour
{
	public Light[] reverseLight;
	private float startTime;

	// Use this for initialization
	void Start()
	{
		startTime = Time.time;
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// OnPreRender is only called on a camera's scripts. The reverse lights are held off for the
	/// first 6 s after Start.
	/// </summary>
	void OnPreRender()
	{
		DisableTheLigh();
	}

	void DisableTheLigh()
	{
		if (startTime + 6f > Time.time)
		{
			foreach (Light lamp in reverseLight)
			{
				lamp.enabled = false;
			}
		}
	}
}

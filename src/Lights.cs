/*
 * Blinks the light object. It stays on for DipperDelay seconds from current, then off for
 * DipperDelay seconds counted from the last frame it was on, and then current resets to start the
 * cycle again. E.g. with DipperDelay 0.5: on from 0 to 0.5, off until about 1.0, then on again.
 */
using UnityEngine;

public class Lights : MonoBehaviour
{
	public GameObject light;
	private float current;
	public float DipperDelay;
	private float lastOnTime;
	private float temp2;

	// Use this for initialization
	void Start()
	{
		current = Time.time;
		lastOnTime = 1.5f;
	}

	// Update is called once per frame
	void Update()
	{
		if (current + DipperDelay > Time.time)
		{
			light.SetActive(true);
			lastOnTime = Time.time;
		}
		else if (current < Time.time)
		{
			if (lastOnTime + DipperDelay > Time.time)
			{
				light.SetActive(false);
			}
			else
			{
				current = Time.time;
			}
		}
	}
}

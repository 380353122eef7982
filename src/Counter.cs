/*
 * While the static Complete flag is set, writes a once-per-second count into a red TextMesh, and
 * once delaytime seconds pass after startTime (reset by SetTimeAgain) hides the display and clears
 * the flag.
 */
using UnityEngine;

public class Counter : MonoBehaviour {

	public float delaytime;
	float startTime;
	float offsetSeconds;
	public TextMesh SecondsDisplay;
	float counters;
	public static bool Complete;
	public static bool IsCameraAnimated;



	// Use this for initialization
	void Start ()
	{
		IsCameraAnimated = false;
		startTime = Time.time;
		offsetSeconds = 1;
		counters = 1;
		Complete = false;
		SecondsDisplay.color = Color.red;
	}
	
	public void SetTimeAgain()
	{
		startTime = Time.time;
	}
	// Update is called once per frame
	void Update ()
	{
		if(Complete)
		{
			if(startTime+delaytime<Time.time)
			{
				SecondsDisplay.gameObject.SetActive(false);
				Complete = false;
			}


			// At Time.time 5.2 the current count is shown and the next tick moves to 6.2.
			if(offsetSeconds < Time.time)
			{
				offsetSeconds = Time.time + 1;
				SecondsDisplay.text = counters.ToString();
				counters++;
			}
		
		}
	}
}

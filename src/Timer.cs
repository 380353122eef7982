/*
 * Measures level time as Time.timeSinceLevelLoad minus a start offset and the accumulated pause
 * time, and writes the time left for the current level to the "TimerDisplay" text each frame.
 * pause and resume go in pairs: resume adds the time since the last pause to paused_seconds, so
 * elapsed time leaves out paused spans.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;

	private bool isStarted = false;
	private bool isPaused = false;
	private float timeDelay;
	public static int incrementedTime;
	private GameObject TimeForDisplay;
	private Text TM;
	private GameObject feul;
	private int lastchild;
	private int mytime;
	private int myt;
	private bool firstTime;
	public void reset ()
	{
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;

		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}

	public void Start ()
	{

				TimeForDisplay = GameObject.Find ("TimerDisplay");
				TM = TimeForDisplay.GetComponent<Text> ();
				incrementedTime = 0;
				TM.color = Color.white;
				firstTime = true;
				feul = GameObject.Find ("FuelBackground");
				reset ();
				startTime = 0;
				start = Time.timeSinceLevelLoad;
				isStarted = true;
				isPaused = false;

		}


	void Update ()
	{

		// Toggle fires once timeDelay plus incrementedTime has passed, and timeDelay is set only
		// through SetTimeDuration. When it fires, result 1 is reported to the manager, which is
		// "_GameManager" or "UiCamera".
		if (Toggle () && !GameController.isGameover) {
						PlayerPrefs.SetInt ("time", (int)seconds);
						(GameObject.Find ("_GameManager") ?? GameObject.Find ("UiCamera")).GetComponent<GameController> ().GameOverMessage (1);
				}
		if (!isPaused && !GameController.isGameover) {
						// seconds was just refreshed by Toggle, and while paused it keeps its last
						// value, so the display freezes. With timePerLevel 120 at build index
						// minus one, 45 seconds elapsed and incrementedTime 10, it shows 120 - 45
						// + 10 = 85.
						int timer = GameController.timePerLevel [Application.loadedLevel - 1] - (int)seconds + incrementedTime;
			
						TM.text = timer.ToString ();
						PlayerPrefs.SetInt ("time", (int)seconds);
								}

		

	}
	public void pause ()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	public void resume(){
				isPaused = false;
				Debug.Log ("Resume Called");
				paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
		}

	public void SetTimeDuration (float t)
	{
		timeDelay = t;
	}
	
	public void Increment (float t)
	{
		// Moving start later shortens the elapsed time, and if start passes the current time,
		// reset restarts counting from now.
		start += t;
		if (start > Time.timeSinceLevelLoad) {
			reset ();		
		}
	}

	public void Decrement (float t)
	{
		start -= t;
		if (start < 0) {
			reset ();	
		}
	}

	public int GetElapsedTime ()
	{
		if (!isPaused) {
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			return (int)seconds;
				}
			return (int)seconds;
	}
		
	public float GetElapsedSeconds ()
	{
		if (!isPaused) {
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			return (float)seconds;
				}
			return (float)seconds;
	}
		
	public bool Toggle ()
	{
		if (!isPaused) {
					seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
				// startTime moves to the firing moment, so the next firing comes a full period
				// later. With timeDelay 30 and incrementedTime 0, it fires at 30, 60 and 90
				// seconds.
				if (seconds - startTime >= timeDelay + incrementedTime) {
						startTime = seconds;
						return true;					
						} else {
						return false;			
							}
				}
		return false;
	}
}

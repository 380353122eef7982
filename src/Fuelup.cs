/*
 * Casts a ray along the object's negative up axis each frame; the first fuel-tagged hit hides that
 * mesh, sets the static FuelDone, shows the fuel dialogue and freezes time.
 */
using UnityEngine;

public class Fuelup : MonoBehaviour
{
	RaycastHit hit;
	public static bool FuelDone;
	public GameObject FeulDialouge;
	// Use this for initialization

	void Start()
	{
		FuelDone = false;
	}

	/// <summary>
	/// once limits the pickup to a single run, since the ray keeps hitting the fuel spot frame
	/// after frame.
	/// </summary>
	bool once;
	// Update is called once per frame
	void Update()
	{
		if (Physics.Raycast(transform.position, -transform.up, out hit))
		{
			if (hit.collider.tag == "fuel")
			{
				if (once == false)
				{
					hit.transform.GetComponent<MeshRenderer>().enabled = false;
					FuelDone = true;
					once = true;
					FeulDialouge.SetActive(true);
					Debug.Log("feul up");
					Timer.incrementedTime = 10;
					Time.timeScale = 0;
					GameObject.Find("UiCamera").GetComponent<GameController>().HideCarControls();
					GameObject.Find("UiCamera").GetComponent<GameController>().HideSteering();
				}
			}
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

public class TractorHandler : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}


	public Transform Rototiller;

	public Scrollbar PloughController;

	bool isRototillered;

	// Update is called once per frame
	void Update()
	{
		// A value of exactly 0.5 matches neither branch, so Neutral leaves the rototiller at its
		// current tilt.
		if (PloughController.value < 0.5f)
		{



			// RotateTowards turns at most 10 degrees per second toward -10 or +10 degrees.
			Quaternion targetRotation = Quaternion.Euler(-10, 0, 0);

			// tilt the rototiller towards the target
			Rototiller.localRotation = Quaternion.RotateTowards(Rototiller.localRotation, targetRotation, Time.deltaTime * 10);
		}

		else if (PloughController.value > 0.5f)
		{
			Quaternion targetRotation = Quaternion.Euler(10, 0, 0);
			Rototiller.localRotation = Quaternion.RotateTowards(Rototiller.localRotation, targetRotation, Time.deltaTime * 10);
		}
	}

	public void Neutral()
	{
		PloughController.value = 0.5f;

	}
}

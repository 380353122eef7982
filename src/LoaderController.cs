/*
 * Turns a loader's arm and holder toward fixed x angles chosen by two scrollbars. Below 0.5 each
 * part turns toward one target and above 0.5 toward another; at exactly 0.5 it holds its current
 * angle. Neutral puts both bars at 0.5, which stops the motion where it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoaderController : MonoBehaviour
{
	public Transform Arm;
	public Transform Holder;
	public Scrollbar ArmScroller;
	public Scrollbar HolderScroller;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (ArmScroller.value < 0.5)
		{
			Quaternion armrot = Quaternion.Euler(-5, 0, 0);
			// RotateTowards moves at most Time.deltaTime × 5 degrees per frame, or 5 degrees per
			// second; e.g. going from -5 to -50 takes 9 seconds.
			Arm.localRotation = Quaternion.RotateTowards(Arm.localRotation, armrot, Time.deltaTime * 5);
		}
		else if (ArmScroller.value > 0.5)
		{
			Quaternion armrot = Quaternion.Euler(-50, 0, 0);
			Arm.localRotation = Quaternion.RotateTowards(Arm.localRotation, armrot, Time.deltaTime * 5);
		}

		if (HolderScroller.value < 0.5)
		{
			Quaternion holderrot = Quaternion.Euler(35, 0, 0);
			Holder.localRotation = Quaternion.RotateTowards(Holder.localRotation, holderrot, Time.deltaTime * 5);
		}
		else if (HolderScroller.value > 0.5)
		{
			Quaternion holderrot = Quaternion.Euler(-50, 0, 0);
			Holder.localRotation = Quaternion.RotateTowards(Holder.localRotation, holderrot, Time.deltaTime * 5);
		}
	}

	public void Neutral()
	{
		// Centering the bars stops both parts but does not return them to any rest angle.
		ArmScroller.value = 0.5f;
		HolderScroller.value = 0.5f;
	}
}

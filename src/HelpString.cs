/*
 * Types the current level's objective into a TextMesh one character every 0.1 seconds, with a
 * typewriter sound for each character. The "help" object is hidden 7 seconds after Start, whether
 * or not typing has finished. The objective is chosen by the scene build index minus 2.
 * Displaycharacter starts a fresh copy of itself for each character instead of looping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelpString : MonoBehaviour
{
	private string[] objectives;
	public TextMesh myFont;
	private string LevelObjective;
	private int counter;
	private AudioClip characterSound;
	private GameObject helpText;

	// Use this for initialization
	void Start()
	{
		// The AudioSource is added here so that GetComponent<AudioSource>() in Displaycharacter
		// finds one.
		transform.gameObject.AddComponent<AudioSource>();
		characterSound = Resources.Load("Sounds/typewriter") as AudioClip;
		helpText = GameObject.Find("help");
		// This runs on its own clock; at 0.1 s per character, about 70 characters can appear
		// before the text is hidden.
		Invoke("endText", 7f);
		objectives = new string[]
		{
			"Truck is full drive it to supply milk \nand park it.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
		};
		// Scene 2 maps to objectives[0]; the 20 entries cover scenes 2 to 21, and any other scene
		// is out of range.
		LevelObjective = objectives[Application.loadedLevel - 2];
		StartCoroutine(Displaycharacter());
	}

	// Update is called once per frame
	void Update()
	{
	}

	IEnumerator Displaycharacter()
	{
		yield return new WaitForSeconds(0.1f);
		// Each pass waits 0.1 s, appends one character to whatever text is already there, plays
		// the sound and starts the next pass. Typing stops when counter reaches the length of the
		// objective.
		if (counter < LevelObjective.Length)
		{
			myFont.text = myFont.text + LevelObjective[counter];
			counter++;
			GetComponent<AudioSource>().PlayOneShot(characterSound);
			StartCoroutine(Displaycharacter());
		}
	}

	void endText()
	{
		helpText.SetActive(false);
	}
}

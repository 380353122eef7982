using UnityEngine;

public class DrawCrossHair : MonoBehaviour {

	public Texture crosshair;
	private Rect crosshairRect;
	// Use this for initialization
	void Start () {
	
		// A 100x100 square centred on the screen, worked out once at Start.
		crosshairRect = new Rect(Screen.width /2 -50 , Screen.height/2 - 50, 100, 100);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){

		// Drawn only while in range, not paused and not game over.
		if (DetectInRange.isinRange == true && GameController.isPaused == false && GameController.isGameover == false) {
		
		//crossHair area
		GUI.DrawTexture (crosshairRect, crosshair);
		}
	}
}

using UnityEngine;

public class CarSelectionSceneMultiresolution : MonoBehaviour {
	
	private GUITexture texture1;
	private GUITexture texture2;
	
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.Landscape;
		
		texture1 = GameObject.FindGameObjectWithTag("bg1").GetComponent<GUITexture>();
		// Centres the inset on the texture's position: 1280x720 gives (-640, -360, 1280, 720).
		// Needs an object tagged "bg1".
		Rect rect = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
		texture1 .pixelInset = rect;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

/// <summary>
/// Stretches width and x position from an 800x480 layout to the device's width/height ratio; height
/// and y are left as they are.
/// </summary>
public class MultiresolutionObject : MonoBehaviour {
    // for orginal  height ,width and opposite width,height
    public float x, y;
    SpriteRenderer render;
	// Use this for initialization
	void Start () {
        // Locks landscape before the screen size is read.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        render = gameObject.GetComponent<SpriteRenderer>();
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(render.transform.localScale);

        float deviceWidth = Screen.width;
        float deviceHeight = Screen.height;

        // getting local  values of orginal object its width and height
        float a = transform.localScale.x;
        float b = transform.localScale.y;

        // calculating values for height
        float c1 = a * 480/ 800 * deviceHeight / deviceWidth;
      

        // calculating values for width
        float c2 = a * 480 / 800 * deviceWidth / deviceHeight;
        float d2 = a * 800 / 480 * deviceWidth / deviceHeight;
        float e2 = a * 800 / 480 * deviceHeight / deviceWidth;

        // calculating values from the orginal height
        float c3 = b * 480 / 800 * deviceHeight / deviceWidth;
        float d3 = b * 480 / 800 * deviceWidth / deviceHeight;
        float e3 = b * 800 / 480 * deviceWidth / deviceHeight;
        float f3 = b * 800 / 480 * deviceHeight / deviceWidth;
        
        // passing the values into transform
        transform.localScale = new Vector3(c2, transform.localScale.y, transform.localScale.z);

        // changing cordinates according to the screen 
        float c21 = transform.localPosition.x * 480 / 800 * deviceWidth / deviceHeight;
       // The x position gets the same factor 480/800 * width/height. At 1920x1080 that is about
       // 1.07, so x 2 becomes about 2.13; at 800x480 it is exactly 1.
       transform.localPosition = new Vector3(c21, transform.localPosition.y, transform.localPosition.z);
    }

	/// <summary>
	/// Applies the same x factor to any object; calling it twice on one object scales twice.
	/// </summary>
	public static void MultiScaleX(GameObject obj){
		float c22 = obj.transform.localPosition.x * 480 / 800 * Screen.width / Screen.height;
		obj.transform.localPosition = new Vector3(c22, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
   
}

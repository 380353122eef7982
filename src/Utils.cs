/*
 * Scales coordinates laid out for an 800 by 480 screen to the current screen size.
 */
using UnityEngine;
public class Utils {
	

	public Utils()
	{

	}
	
	public static float getX( float valX)
	{
		// The ×100 and ÷100 cancel, leaving valX / 800 × width: 400 on a 1920-wide screen gives
		// 960.
		float xp = (valX / 800) * 100;
		return (xp / 100) * Screen.width;
		
	}
	
	public static float getY( float valY)
	{
		float yp = (valY / 480) * 100;	
		return (yp / 100) * Screen.height;		
	}
	
	
	public static float percX( float valX)
	{
		float xp = (valX / 800) * 100;
		return (xp / 100) * Screen.width;
		
	}
	
	public static float percY( float valY)
	{
		float yp = (valY / 480) * 100;	
		return (yp / 100) * Screen.height;		
	}
	
	public bool isBackKeyPressed () {

		if(Input.GetKeyDown (KeyCode.Escape))
		{
			return true;	
		}
		else{
			return false;		
		}
	}
 

}

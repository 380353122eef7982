/*
 * Draws a yes/no exit prompt with Unity's immediate-mode GUI: the constructor loads its texture
 * and button skins and centres the rect once, Show and Hide flip isShown, and the owner must call
 * this OnGUI from its own GUI pass each frame. Each button invokes its event with no null check,
 * so both events need subscribers before the prompt is shown.
 */
using UnityEngine;

public class ConfirmationExitDialog{
	
	GUISkin button_yes;
	GUISkin button_no;

	Texture2D dialog;
	
	public bool isShown = false;

	Rect rect;
	
	public delegate void OnClickEvent();
	
	public event OnClickEvent Exit_Button_Yes_OnClick;
	public event OnClickEvent Exit_Button_No_OnClick;
	
	
	
	public ConfirmationExitDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Exit",typeof(Texture2D));

		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No",typeof(GUISkin));

		
		// Centred once from the screen size at construction: a 960-wide screen and a scaled width
		// of 400 give x = 480 - 200 = 280.
		rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2, Screen.height/2 - Utils.getY(dialog.height)/2 , Utils.getX(dialog.width), Utils.getY(dialog.height));
	}
	
	public void Show()
	{		
		isShown = true;
	}
	
	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{		
		GUI.depth = 1;
		if(isShown)
		{
			GUI.DrawTexture(rect,dialog);
			
			GUI.skin = button_yes;
			if(GUI.Button(new Rect(Utils.getX(240f),Utils.getY(270f),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),string.Empty))
			{
				Exit_Button_Yes_OnClick();
			}			
			GUI.skin = button_no;
			if(GUI.Button(new Rect(Utils.getX(430f),Utils.getY(270f),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),string.Empty))
			{
				Exit_Button_No_OnClick();
			}			
		}
	}
}

/*
 * Draws a yes/no restart prompt through Unity's immediate-mode GUI: the constructor loads the
 * restart texture and the Yes/No skins and centres the rect once, Show and Hide toggle isShown,
 * and the owner must call OnGUI during each GUI pass. Both events are invoked without a null
 * check, so each needs a subscriber.
 */
using UnityEngine;

public class ConfirmationRestartDialog{
	
	GUISkin button_yes;
	GUISkin button_no;

	Texture2D dialog;
	
	public bool isShown = false;

	Rect rect;
	
	public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;
	
	
	public delegate void OnClickEvent();
	
	public ConfirmationRestartDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Restart",typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No",typeof(GUISkin));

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
			// Buttons sit at fixed design coordinates passed through Utils.getX and getY, not at
			// offsets from rect, and GUI.Button is true in the frame a press is released over it.
			if(GUI.Button(new Rect(Utils.getX(245f),Utils.getY(270f),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),string.Empty))
			{
				Restart_Button_Yes_OnClick();
			}			
			GUI.skin = button_no;
			if(GUI.Button(new Rect(Utils.getX(430f),Utils.getY(270f),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),string.Empty))
			{
				Restart_Button_No_OnClick();
			}			
		}
	}
}

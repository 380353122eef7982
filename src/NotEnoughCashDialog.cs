/*
 * Shows a not-enough-cash notice over an overlay with one OK button that hides the dialog and
 * raises NoCash_Button_Ok_OnClick.
 */
using UnityEngine;

public class NotEnoughCashDialog {
    private Texture2D dialog;
    private Texture2D bg_transparent;
    private GUISkin button_sure;

    public bool isShown;

    private Rect rect;

    public NotEnoughCashDialog(){
        dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_Not_Enough_Cash", typeof(Texture2D));
        bg_transparent = (Texture2D) Resources.Load ("bg_transparent", typeof(Texture2D));
        button_sure = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
        rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
                         Screen.height / 2 - Utils.getY(dialog.height) / 2,
                         Utils.getX (dialog.width),
                         Utils.getY (dialog.height));
    }

    public delegate void OnClickEvent();
    public event OnClickEvent NoCash_Button_Ok_OnClick;

    public void Show () {
        this.isShown = true;
    }

    public void Hide() {
        this.isShown = false;
    }

    public void OnGUI ()
    {
        if (this.isShown == true) {

            GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), bg_transparent);
            GUI.DrawTexture (rect, dialog);

            GUI.skin = button_sure;
            // Centered horizontally by taking half the scaled button width from the screen
            // midpoint: on an 800-px-wide screen with getX returning 200, the left edge is 300.
            if (GUI.Button (new Rect (Screen.width/2 - Utils.getX (button_sure.button.active.background.width)/2,
                                      Utils.getY (260),
                                      Utils.getX (button_sure.button.active.background.width),
                                      Utils.getY (button_sure.button.active.background.height)), string.Empty)) {
                // Hidden before the event fires, so a handler that calls Show again leaves the
                // dialog visible.
                this.Hide();
                this.NoCash_Button_Ok_OnClick();
            }
        }
    }
}

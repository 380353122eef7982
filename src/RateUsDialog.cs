/*
 * Shows a rate-us prompt over a full-screen overlay with Sure and Not Now buttons, each raising
 * its own event. Neither click hides the prompt, so the subscriber must call Hide.
 */
using UnityEngine;

public class RateUsDialog {
    private Texture2D dialog;
    private Texture2D bg_transparent;
    private GUISkin button_sure;
    private GUISkin button_notNow;

    public bool isShown;

    private Rect rect;

    public RateUsDialog(){
        dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_Rateus", typeof(Texture2D));
        bg_transparent = (Texture2D) Resources.Load ("bg_transparent", typeof(Texture2D));
        button_sure = (GUISkin) Resources.Load ("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
        button_notNow = (GUISkin) Resources.Load ("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));
        rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
                         Screen.height / 2 - Utils.getY(dialog.height) / 2,
                         Utils.getX (dialog.width),
                         Utils.getY (dialog.height));
    }

    public delegate void OnClickEvent();
    public event OnClickEvent RateUs_Button_Sure_OnClick;
    /// <summary>
    /// The Not Now button raises this event, so its name differs from the skin's.
    /// </summary>
    public event OnClickEvent RateUs_Button_Later_OnClick;

    public void Show () {
        isShown = true;
    }

    public void Hide() {
        isShown = false;
    }

    public void OnGUI ()
    {
        if (isShown == true) {
            // Overlay first, then the dialog, then the buttons, so each later draw is on top.
            GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), bg_transparent);
            GUI.DrawTexture (rect, dialog);

            GUI.skin = button_sure;
            // Sure is at x 230 and Not Now at x 420, both on y 270, each sized from its own skin's
            // active background.
            if (GUI.Button (new Rect (Utils.getX (230),
                                      Utils.getY (270),
                                      Utils.getX (button_sure.button.active.background.width),
                                      Utils.getY (button_sure.button.active.background.height)), string.Empty)) {
                this.RateUs_Button_Sure_OnClick();
            }

            GUI.skin = button_notNow;
            if (GUI.Button (new Rect (Utils.getX (420),
                                      Utils.getY (270),
                                      Utils.getX (button_notNow.button.active.background.width),
                                      Utils.getY (button_notNow.button.active.background.height)), string.Empty)) {
                this.RateUs_Button_Later_OnClick();
            }
        }
    }
}

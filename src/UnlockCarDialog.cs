/*
 * Asks whether to unlock a car, over a full-screen overlay, with Yes and No buttons that raise
 * UnlockCar_Yes_OnClick and UnlockCar_No_OnClick. As with the other dialogs, the owner drives it:
 * Show sets isShown, its OnGUI must be called on each GUI pass, and a click leaves it shown until
 * Hide.
 */
using UnityEngine;

public class UnlockCarDialog {
    private Texture2D dialog;
    private Texture2D bg_transparent;
    private GUISkin button_yes;
    private GUISkin button_no;

    public bool isShown;

    private Rect rect;

    public UnlockCarDialog(){
        dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_Unlock", typeof(Texture2D));
        bg_transparent = (Texture2D) Resources.Load ("bg_transparent", typeof(Texture2D));
        // These skins come from the Game Play folder, unlike the overlay dialogs that use
        // Selection Screens.
        button_yes = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
        button_no = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_No", typeof(GUISkin));
        rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
                         Screen.height / 2 - Utils.getY(dialog.height) / 2,
                         Utils.getX (dialog.width),
                         Utils.getY (dialog.height));
    }

    public delegate void OnClickEvent();
    public event OnClickEvent UnlockCar_Yes_OnClick;
    public event OnClickEvent UnlockCar_No_OnClick;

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

            GUI.skin = button_yes;
            // Yes at x 450 sits right of No at x 240, both on y 270; the skin is switched before
            // each button because GUI.Button draws with the current GUI.skin.
            if (GUI.Button (new Rect (Utils.getX (450),
                                      Utils.getY (270),
                                      Utils.getX (button_yes.button.active.background.width),
                                      Utils.getY (button_yes.button.active.background.height)), string.Empty)) {
                this.UnlockCar_Yes_OnClick();
            }

            GUI.skin = button_no;
            if (GUI.Button (new Rect (Utils.getX (240),
                                      Utils.getY (270),
                                      Utils.getX (button_no.button.active.background.width),
                                      Utils.getY (button_no.button.active.background.height)), string.Empty)) {
                this.UnlockCar_No_OnClick();
            }
        }
    }
}

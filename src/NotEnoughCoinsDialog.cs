/*
 * Shows a not-enough-coins notice over an overlay. Its one OK button just hides it and raises no
 * event, so callers learn of the close only by reading isShown.
 */
using UnityEngine;

public class NotEnoughCoinsDialog {
    private Texture2D dialog;
    private Texture2D bg_transparent;
    private GUISkin button_ok;

    public bool isShown;

    private Rect rect;

    public NotEnoughCoinsDialog(){
        dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_Not_Enough_Coins", typeof(Texture2D));
        bg_transparent = (Texture2D) Resources.Load ("bg_transparent", typeof(Texture2D));
        button_ok = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
        rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
                         Screen.height / 2 - Utils.getY(dialog.height) / 2,
                         Utils.getX (dialog.width),
                         Utils.getY (dialog.height));
    }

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

            GUI.skin = button_ok;
            // Centered like the cash dialog's OK button but lower, at y 305, and it loads the same
            // Button_Ok skin path.
            if (GUI.Button (new Rect (Screen.width/2 - Utils.getX (button_ok.button.active.background.width)/2,
                                      Utils.getY (305),
                                      Utils.getX (button_ok.button.active.background.width),
                                      Utils.getY (button_ok.button.active.background.height)), string.Empty)) {
                // Hiding is the button's whole effect; the dialog is drawn again only after Show.
                this.Hide();
            }
        }
    }
}

/*
 * Shows a no-coins dialog over a full-screen overlay with two buttons, raising one event for more
 * coins and one for later. Clicks only raise events; the dialog stays shown until a caller invokes
 * Hide.
 */
using UnityEngine;

public class NoCoinsDialog {
    private Texture2D dialog;
    private Texture2D bg_transparent;
    private GUISkin button_morecoins;
    private GUISkin button_later;

    public bool isShown;

    private Rect rect;

    /// <summary>
    /// Uses the same centered-rect setup as the other dialogs, with both skins loaded up front so
    /// OnGUI only reads them.
    /// </summary>
    public NoCoinsDialog(){
        dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_NoCoins", typeof(Texture2D));
        bg_transparent = (Texture2D) Resources.Load ("bg_transparent", typeof(Texture2D));
        button_morecoins = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_GetMoreCoins", typeof(GUISkin));
        button_later = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_Later", typeof(GUISkin));
        rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
                         Screen.height / 2 - Utils.getY(dialog.height) / 2,
                         Utils.getX (dialog.width),
                         Utils.getY (dialog.height));
    }

    public delegate void OnClickEvent();
    public event OnClickEvent NoCoins_Button_Morecoins_OnClick;
    public event OnClickEvent NoCoins_Button_Later_OnClick;

    public void Show () {
        this.isShown = true;
    }

    public void Hide() {
        this.isShown = false;
    }

    public void OnGUI ()
    {
        if (this.isShown == true) {
            // Turns GUI controls back on, so these buttons still respond if calling code left
            // GUI.enabled false; the setting stays true after this call.
            GUI.enabled = true;
            GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), bg_transparent);
            GUI.DrawTexture (rect, dialog);

            GUI.skin = button_morecoins;
            // The more-coins button is at x 440 and the later button at x 210, both on y 305, so
            // later is drawn to the left.
            if (GUI.Button (new Rect (Utils.getX (440),
                                      Utils.getY (305),
                                      Utils.getX (button_morecoins.button.active.background.width),
                                      Utils.getY (button_morecoins.button.active.background.height)), string.Empty)) {
                this.NoCoins_Button_Morecoins_OnClick();
            }

            GUI.skin = button_later;
            if (GUI.Button (new Rect (Utils.getX (210),
                                      Utils.getY (305),
                                      Utils.getX (button_later.button.active.background.width),
                                      Utils.getY (button_later.button.active.background.height)), string.Empty)) {
                this.NoCoins_Button_Later_OnClick();
            }
        }
    }
}

/*
 * Shows a "level locked" notice over a full-screen overlay with one OK button that closes it and
 * raises sound_click. Like the other dialogs it is a plain class whose OnGUI an owning script must
 * call, with Show and Hide setting isShown.
 */
using UnityEngine;
using System;

public class LevelLockedDialog {
    private Texture2D dialog;
    private Texture2D bg_transparent;
    private GUISkin button_ok;

    public bool isShown;

    private Rect rect;

    public LevelLockedDialog(){
        dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_Level_Locked", typeof(Texture2D));
        bg_transparent = (Texture2D) Resources.Load ("bg_transparent", typeof(Texture2D));
        button_ok = (GUISkin) Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
        rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
                         Screen.height / 2 - Utils.getY(dialog.height) / 2,
                         Utils.getX (dialog.width),
                         Utils.getY (dialog.height));
    }

    /// <summary>
    /// A plain Action, so subscribers take no arguments.
    /// </summary>
    public event Action sound_click;

    public void Show () {
        this.isShown = true;
    }

    public void Hide() {
        this.isShown = false;
    }

    public void OnGUI ()
    {
        if (this.isShown == true) {

            // The overlay is drawn first so the dialog texture lands on top of it.
            GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), bg_transparent);
            GUI.DrawTexture (rect, dialog);

            GUI.skin = button_ok;
            // The OK button sits at the fixed point (350, 280) before Utils.getX and getY are
            // applied, sized from the skin's active background.
            if (GUI.Button (new Rect (Utils.getX (350),
                                      Utils.getY (280),
                                      Utils.getX (button_ok.button.active.background.width),
                                      Utils.getY (button_ok.button.active.background.height)), string.Empty)) {
                // Hides before raising sound_click, so the dialog is already closed even if the
                // handler throws; with no one subscribed nothing is raised.
                this.Hide();
                Debug.Log("HIDE");
                this.sound_click?.Invoke();
            }
        }
    }
}

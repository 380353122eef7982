/*
 * Draws a pause dialog in immediate-mode GUI and reports clicks on its Menu, Restart and Resume
 * buttons through events. It is a plain class, so an owning script must create it and call its
 * OnGUI from its own OnGUI. Show and Hide only flip isShown, which OnGUI checks on each call.
 */
using UnityEngine;

public class GamePauseDialog {
    private Texture2D dialog;
    private GUISkin button_restart;
    private GUISkin button_mainmenu;
    private GUISkin button_resume;

    public bool isShown;

    private Rect rect;

    /// <summary>
    /// Loads its texture and skins by Resources path and builds a rect centered on the screen from
    /// the sizes Utils returns. Screen size is read once here, so the dialog does not recenter
    /// after a resize.
    /// </summary>
    public GamePauseDialog(){
        dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_Pause", typeof(Texture2D));
        button_restart = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
        button_mainmenu = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
        button_resume = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Resume", typeof(GUISkin));

        rect = new Rect (Screen.width / 2 - Utils.getX (dialog.width) / 2,
                         Screen.height / 2 - Utils.getY(dialog.height) / 2,
                         Utils.getX (dialog.width),
                         Utils.getY (dialog.height));
    }

    public delegate void OnClickEvent();
    public event OnClickEvent Button_Restart_OnClick;
    public event OnClickEvent Button_MainMenu_OnClick;
    public event OnClickEvent Button_Resume_OnClick;



    public void Show () {
        isShown = true;
    }

    public void Hide() {
        isShown = false;
    }

    public void OnGUI ()
    {
        
        if (isShown == true) {
            GUI.DrawTexture (rect, dialog);

            // GUI.Button draws with the current GUI.skin, so the skin is set right before each
            // button; the last one set stays in effect for later GUI code.
            GUI.skin = button_mainmenu;
            // The label is empty, so the skin's background image is the whole button, and its size
            // comes from the skin's active background.
            if (GUI.Button (new Rect (Utils.getX (205),
                                     Utils.getY (240),
                                     Utils.getX (button_mainmenu.button.active.background.width),
                                     Utils.getY (button_mainmenu.button.active.background.height)), string.Empty)) {
                // The dialog stays shown; hiding it is left to the subscriber.
                this.Button_MainMenu_OnClick();
            }

            GUI.skin = button_restart;
            if (GUI.Button (new Rect (Utils.getX (335),
                                      Utils.getY (240),
                                      Utils.getX (button_restart.button.active.background.width),
                                      Utils.getY (button_restart.button.active.background.height)), string.Empty)) {
                this.Button_Restart_OnClick();
            }

            GUI.skin = button_resume;
            if (GUI.Button (new Rect (Utils.getX (470),
                                      Utils.getY (240),
                                      Utils.getX (button_resume.button.active.background.width),
                                      Utils.getY (button_resume.button.active.background.height)), string.Empty)) {
                this.Button_Resume_OnClick();
            }
        }
    }
}

/*
 * Shows a help panel with one OK button that raises button_ok. The owner calls showed and notshow
 * to set isshow and must call OnGUI on each GUI pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class control_help {


    private Texture2D help_dailog;
    private GUISkin button_helpok;

    
    public bool isshow;


    /// <summary>
    /// Public, unlike the other dialogs' rects, so callers can read or move the panel after
    /// construction.
    /// </summary>
    public Rect rect;

    public control_help()
    {
        help_dailog = (Texture2D)Resources.Load("Dialogs/help", typeof(Texture2D));
        button_helpok = ((GUISkin)Resources.Load("GUISkins/Game Play/button_help_ok", typeof(GUISkin)));
        rect = new Rect(Screen.width / 2 - Utils.getX(help_dailog.width) / 2,
                 Screen.height / 2 - Utils.getY(help_dailog.height) / 2,
                 Utils.getX(help_dailog.width),
                 Utils.getY(help_dailog.height));
    }
    public delegate void OnClickEvent();
    public event OnClickEvent button_ok;

    public void showed()
    {
        isshow = true;
    }

    public void notshow()
    {
        isshow = false;
    }

    public void OnGUI()
    {
        if (isshow == true)
        {
            // GUI.depth applies to the owning script's OnGUI, ordering its output against other
            // scripts' GUI, where lower depths draw on top.
            GUI.depth = 1;
            // There is no full-screen overlay here, unlike most other dialogs, so what lies behind
            // the panel stays visible.
            GUI.DrawTexture(rect, help_dailog);

            GUI.skin = button_helpok;
            if (GUI.Button(new Rect(Utils.getX(450),
                                    Utils.getY(305),
                                    Utils.getX(button_helpok.button.active.background.width),
                                    Utils.getY(button_helpok.button.active.background.height)), string.Empty))
            {
                // Does not hide the panel, and throws if button_ok has no subscriber.
                button_ok();
            }
        }
    }

}

using System;
using UnityEngine;

/// <summary>
/// The exit popup. main_menu sets is_popup to open it, and hides itself while it is set.
/// </summary>
[Serializable]
public class Exit_Controller : MonoBehaviour
{
    private float native_width = 1280f;
    private float native_height = 800f;
    public bool is_popup;
    public Texture quit_bg;
    public GUIStyle yes;
    public GUIStyle no;

    public virtual void OnGUI()
    {
        if (!is_popup)
            return;

        // Depth 0 draws over the menu's depth 1, in the same stretched 1280x800 layout.
        GUI.depth = 0;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / native_width, Screen.height / native_height, 1));
        GUI.DrawTexture(new Rect(340, 200, 600, 400), quit_bg);

        if (
            GUI.Button(new Rect(430, 470, 200, 80),
                string.Empty,
                yes))
        {
            Application.Quit();
        }

        if (
            GUI.Button(new Rect(650, 470, 200, 80),
                string.Empty,
                no))
        {
            is_popup = false;
            // main_menu.not_end brings the menu back.
            SendMessage("not_end");
        }
    }
}

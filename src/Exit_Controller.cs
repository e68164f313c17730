using System;
using UnityEngine;

/// <summary>
/// The exit popup. main_menu sets is_popup to open it, and hides itself while it is set.
/// </summary>
[Serializable]
public class Exit_Controller : MonoBehaviour
{
    public bool is_popup;
}

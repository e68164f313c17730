using System;
using UnityEngine;

[Serializable]
public class Controller : MonoBehaviour
{
    // Whether the splash has been shown; main_menu's Start sets its splash flags while this is false.
    public static bool splash;
}

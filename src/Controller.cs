using System;
using UnityEngine;

[Serializable]
public class Controller : MonoBehaviour
{
    // Whether the splash has been shown; the menu shows it while this is false.
    public static bool splash;
}

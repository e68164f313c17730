using System;
using UnityEngine;

/// <summary>
/// The match set-up that the menu fills in and the Play scene reads: the mode (0 practice, 1 match),
/// both names and both countries as flags indices 0..9.
/// </summary>
[Serializable]
public class Global : MonoBehaviour
{
    public static string name1;
    public static string name2;
    public static int p1;
    public static int p2;
    public static int mode;
}

// Stand-in for the Heyzap ad service: the menu finds it and calls nothing on it.
using System;
using UnityEngine;

[Serializable]
public class HeyzapAdding : MonoBehaviour
{
}

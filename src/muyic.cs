/*
 * Plays its bg clip on a loop at start when the shared music setting is 0, the same key the main
 * menu toggles.
 */
using System;
using UnityEngine;

[Serializable]
public class muyic : MonoBehaviour
{
    public AudioClip bg;

    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            audio.loop = true;
            audio.clip = bg;
            audio.Play();
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

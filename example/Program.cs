// The start. It does the engine's part for the menu scene and no more: builds the scene in code,
// calls Start, then runs OnGUI frames with taps and typing read from standard input.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    // The menu scene's GameObject: its AudioSource, main_menu and Exit_Controller.
    public static GameObject menu;

    // Optional arguments: the screen's width and height in pixels.
    public static void Main(string[] args)
    {
        if (args.Length == 2)
        {
            Screen.width = int.Parse(args[0]);
            Screen.height = int.Parse(args[1]);
        }
        Run(Console.In);
    }

    // Each input line runs the frame that takes it, then a frame that shows the result.
    public static void Run(TextReader input)
    {
        UnityEngine.Object.live.Clear();
        Application.loadedLevelName = "Menu";
        Application.hasQuit = false;
        menu = new GameObject();
        menu.AddComponent<AudioSource>();
        Fill(menu.AddComponent<main_menu>());
        Fill(menu.AddComponent<Exit_Controller>());
        GameObject ads = new GameObject();
        ads.AddComponent<AdmobInterstitial>();
        ads.AddComponent<HeyzapAdding>();
        Send("Start");
        Frame();

        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            int x, y;
            if (words.Length == 3 && words[0] == "tap" && int.TryParse(words[1], out x) && int.TryParse(words[2], out y))
                GUI.tap = new Vector3(x, y, 0);
            else if (line.StartsWith("type "))
                GUI.typed = line.Substring(5);
            else
            {
                Console.WriteLine("input: tap X Y (screen pixels), or type TEXT");
                continue;
            }
            Frame();
            if (Application.hasQuit)
                return;
            if (Application.loadedLevelName == "Play")
            {
                LoadPlay();
                return;
            }
            Frame();
        }
    }

    // The Play scene's music, started as the engine would when "Play" loads.
    private static void LoadPlay()
    {
        UnityEngine.Object.live.Clear();
        GameObject play = new GameObject();
        play.AddComponent<AudioSource>();
        Fill(play.AddComponent<muyic>());
        Send("Start");
    }

    private static void Frame()
    {
        Console.WriteLine("-- frame");
        Send("OnGUI");
        GUI.tap = null;
        GUI.typed = null;
    }

    private static void Send(string message)
    {
        foreach (GameObject gameObject in UnityEngine.Object.live.OfType<GameObject>().ToList())
            gameObject.SendMessage(message);
    }

    // Gives each inspector field a blank placeholder named after it, flags by index.
    private static void Fill(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(component, new GUIStyle { name = field.Name });
            else if (field.FieldType == typeof(Texture))
                field.SetValue(component, new Texture { name = field.Name });
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(component, new AudioClip { name = field.Name });
            else if (field.GetValue(component) is Texture[] textures)
                for (int i = 0; i < textures.Length; i++)
                    textures[i] = new Texture { name = field.Name + "[" + i + "]" };
        }
    }
}

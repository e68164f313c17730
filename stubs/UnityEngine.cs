// Stand-in for the Unity engine, which is not on these machines: only the members that this project
// calls, plus what the example start and the tests need to drive them. GUI calls print what they
// draw, buttons answer taps, PlayerPrefs keeps a text file, audio and Application print what they do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // The objects that exist. A new scene starts by clearing them.
        public static readonly List<Object> live = new List<Object>();
        public string name;

        public Object()
        {
            live.Add(this);
        }

        public static Object FindObjectOfType(Type type)
        {
            return live.Find(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        // Calls the named public method on each component that has it.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
                component.GetType().GetMethod(methodName)?.Invoke(component, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public AudioSource audio
        {
            get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); }
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class AudioSource : Component
    {
        public bool loop;
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("audio play " + clip.name + (loop ? " looped" : " once"));
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("audio stop");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("audio one-shot " + oneShot.name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class GUIStyle
    {
        public string name;
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    // Translation and scale only: the project rotates by nothing but Quaternion.identity.
    public struct Matrix4x4
    {
        public Vector3 position;
        public Vector3 scale;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            return new Matrix4x4 { position = pos, scale = s };
        }
    }

    public static class GUI
    {
        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
        // The coming frame's input: a tap in screen pixels, and the text typed into its field.
        public static Vector3? tap;
        public static string typed;

        public static void DrawTexture(Rect position, Texture image)
        {
            Console.WriteLine("texture " + image.name);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Console.WriteLine("label " + style.name + " \"" + text + "\"");
        }

        // The tap is mapped through matrix into layout units; the first button that holds it uses it up.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            bool hit = false;
            if (tap.HasValue)
            {
                float x = (tap.Value.x - matrix.position.x) / matrix.scale.x;
                float y = (tap.Value.y - matrix.position.y) / matrix.scale.y;
                hit = x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
            }
            if (hit)
                tap = null;
            Console.WriteLine("button " + style.name + (hit ? " tapped" : string.Empty));
            return hit;
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            if (typed != null)
            {
                text = typed;
                typed = null;
            }
            Console.WriteLine("textfield " + style.name + " \"" + text + "\"");
            return text;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
    }

    // Keeps its values in a key=value text file in the working folder, read at first use and
    // written on each change, so that the next run starts from them.
    public static class PlayerPrefs
    {
        private const string file = "playerprefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                        : new Dictionary<string, string>();
                return values;
            }
        }

        public static int GetInt(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value) : 0;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Save()
        {
            File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Handheld
    {
        // A phone's busy spinner: there is none here to stop.
        public static void StopActivityIndicator()
        {
        }
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static bool hasQuit;

        public static void OpenURL(string url)
        {
            Console.WriteLine("open url " + url);
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("load level " + name);
        }

        public static void Quit()
        {
            hasQuit = true;
            Console.WriteLine("quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log " + message);
        }
    }
}

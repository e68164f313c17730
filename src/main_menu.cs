/*
 * Runs the front-end menu with Unity's immediate-mode GUI, using private bool flags as a screen
 * state machine. OnGUI tests the flags in a fixed else-if order, so only the first true flag's
 * screen is drawn each frame. Start restores saved player names, country indices and the music
 * setting, then udfstart switches to the main screen. Practice mode shows an info screen before
 * loading the Play scene. Two-player mode takes each player's name and country, then shows a
 * versus screen. The sound and music settings live in PlayerPrefs, where 0 means on.
 */
using System;
using UnityEngine;

[Serializable]
public class main_menu : MonoBehaviour
{
    /// <summary>
    /// Layout is authored for a 1280x800 virtual canvas that OnGUI scales to the real screen, so
    /// every Rect below is in these units.
    /// </summary>
    private float native_width = 1280f;
    private float native_height = 800f;
    public GUIStyle sound_on;
    public GUIStyle sound_off;
    public GUIStyle music_on;
    public GUIStyle music_off;
    public GUIStyle help;
    public GUIStyle btn_practice;
    public GUIStyle btn_play;
    public GUIStyle btn_rate;
    public GUIStyle btn_more_game;
    public GUIStyle yes;
    public GUIStyle no;
    public GUIStyle close;
    public GUIStyle labelStyle;
    public GUIStyle aus;
    public GUIStyle bel;
    public GUIStyle bra;
    public GUIStyle chi;
    public GUIStyle eng;
    public GUIStyle ger;
    public GUIStyle ire;
    public GUIStyle sco;
    public GUIStyle thi;
    public GUIStyle wal;
    public GUIStyle title;
    public Texture pbg;
    public Texture bg;
    public Texture obg;
    public Texture select_country_bg;
    public Texture quit_bg;
    public Texture help_bg;
    public Texture lod;
    public Texture splash;
    public Texture dark;
    public Texture kpp;
    /// <summary>
    /// Indexed by Global.p1 and Global.p2 on the versus screen; the country buttons only assign 0
    /// to 9, which matches the ten slots.
    /// </summary>
    public Texture[] flags = new Texture[10];
    public GUIStyle tbox1;
    public GUIStyle tbox2;
    public GUIStyle tboxtext1;
    public GUIStyle tboxtext2;
    public GUIStyle next;
    /// <summary>
    /// OnGUI tests the screen flags in the order issplash, ishelp, isplay, isquit, pinfo, nam1, c1,
    /// nam2, c2, vs, so a transition must clear the current flag or an earlier true flag keeps
    /// winning.
    /// </summary>
    private bool ishelp;
    private bool isplay;
    private bool isquit;
    private bool issplash;
    private bool kala;
    /// <summary>
    /// When true, a darkened loading overlay is drawn over whatever screen is active, because it is
    /// checked outside the else-if chain.
    /// </summary>
    private bool loading;
    private bool pinfo;
    private bool nam1;
    private bool nam2;
    private bool c1;
    private bool c2;
    private bool vs;
    public AudioClip bg_music;
    public AudioClip click_sound;
    public GUIStyle exit_guistyle;
    public GameObject exit_popup;
    public bool isOff_mainue;
    /// <summary>
    /// Fetched from this GameObject in Start; while its is_popup flag is set, the main screen is
    /// hidden.
    /// </summary>
    public Exit_Controller exit_controller;
    private bool is_show_popup;
    public AdmobInterstitial admobController;
    public HeyzapAdding heyzappController;

    public virtual void Start()
    {
        // timeScale persists across scene loads, so it is reset to normal speed whenever the menu
        // starts.
        Time.timeScale = 1f;
        // Missing keys fall back to an empty string and 0, so a first run starts with blank name
        // fields and country index 0.
        Global.name1 = PlayerPrefs.GetString("p1n", string.Empty);
        Global.name2 = PlayerPrefs.GetString("p2n", string.Empty);
        Global.p1 = PlayerPrefs.GetInt("p1c");
        Global.p2 = PlayerPrefs.GetInt("p2c");
        // Found by type anywhere in the scene; the exit and versus buttons send messages to
        // admobController, so a null result would throw on those clicks.
        admobController = (AdmobInterstitial)UnityEngine.Object.FindObjectOfType(typeof(AdmobInterstitial));
        heyzappController = (HeyzapAdding)UnityEngine.Object.FindObjectOfType(typeof(HeyzapAdding));

        // udfstart runs right after this block and overrides these assignments, leaving the main
        // screen active.
        if (!Controller.splash)
        {
            issplash = true;
            isplay = false;
            ishelp = false;
            isquit = false;
        }

        udfstart();
        Handheld.StopActivityIndicator();
        // The main-screen branch of OnGUI reads exit_controller.is_popup, so an Exit_Controller
        // must sit on this same GameObject.
        exit_controller = (Exit_Controller)gameObject.GetComponent(typeof(Exit_Controller));
    }

    public virtual void udfstart()
    {
        // A music value of 0 means on, and an unset key also reads 0, so music plays by default on
        // a first run.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            audio.loop = true;
            audio.clip = bg_music;
            audio.Play();
        }

        issplash = false;
        isplay = true;
        ishelp = false;
        isquit = false;
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        // A lower depth draws on top, so GUI from scripts using depth 0 covers this menu.
        GUI.depth = 1;
        // Stretches the canvas non-uniformly: on a 1920x1200 screen both scales are 1.5, while on
        // 2560x1440 x is 2 and y is 1.8.
        float scale_x=Screen.width/native_width, scale_y=Screen.height/native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scale_x,scale_y,1));
        
        if (issplash)
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), splash);
        else if (ishelp)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), help_bg);

            if (
                GUI.Button(new Rect(1185, 10, 85, 85),
                    string.Empty,
                    close))
            {
                // Closing help returns to the main screen and also clears pinfo.
                if (PlayerPrefs.GetInt("sound") == 0)
                    audio.PlayOneShot(click_sound);

                isplay = true;
                ishelp = false;
                isquit = false;
                pinfo = false;
            }
        }
        else if (isplay && !exit_controller.is_popup)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
            GUI.Label(new Rect(0, 90, 920, 119), string.Empty, title);

            if (
                GUI.Button(new Rect(1200, 90, 80, 80),
                    string.Empty,
                    exit_guistyle))
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                    audio.PlayOneShot(click_sound);
                // The interstitial request and the popup flag are both set on the same click,
                // before the next frame hides this screen.
                admobController.SendMessage("show_interstitial");
                is_show_popup = true;
                exit_controller.is_popup = true;
            }

            // Practice sets mode 0 and opens the info screen, which loads Play directly with no
            // names or countries.
            if (
                GUI.Button(new Rect(40, 260, 418, 60),
                    string.Empty,
                    btn_practice))
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                    audio.PlayOneShot(click_sound);
                Global.mode = 0;
                isplay = false;
                pinfo = true;
            }

            // Mode 1 starts the two-player chain: nam1, then c1, nam2, c2 and finally vs.
            if (
                GUI.Button(new Rect(40, 330, 418, 60),
                    string.Empty,
                    btn_play))
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                    audio.PlayOneShot(click_sound);
                Global.mode = 1;
                isplay = false;
                nam1 = true;
            }

            if (
                GUI.Button(new Rect(40, 647, 255, 60),
                    string.Empty,
                    btn_rate))
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                    audio.PlayOneShot(click_sound);
                // Opens the store page externally; the menu state is unchanged.
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.snooker.pro2015.free");
            }

            if (
                GUI.Button(new Rect(40, 570, 255, 60),
                    string.Empty,
                    btn_more_game))
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                    audio.PlayOneShot(click_sound);
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
            }

            // The music button shows the current state. Turning music off stops the AudioSource,
            // and turning it on restarts bg_music on a loop.
            if (PlayerPrefs.GetInt("music") == 0)
            {
                if (
                GUI.Button(new Rect(1175, 725, 80, 60),
                    string.Empty,
                    music_on))
                {
                    if (PlayerPrefs.GetInt("sound") == 0)
                        audio.PlayOneShot(click_sound);
                    // Storing 1 persists music off for later scenes and sessions, including
                    // muyic's check.
                    PlayerPrefs.SetInt("music", 1);
                    audio.Stop();
                }
            }
            else
            {
                if (
                    GUI.Button(new Rect(1175, 725, 80, 60),
                        string.Empty,
                        music_off))
                {
                    if (PlayerPrefs.GetInt("sound") == 0)
                        audio.PlayOneShot(click_sound);
                    PlayerPrefs.SetInt("music", 0);
                    audio.loop = true;
                    audio.clip = bg_music;
                    audio.Play();
                }
            }

            if (PlayerPrefs.GetInt("sound") == 0)
            {
                if (
                GUI.Button(new Rect(1095, 725, 80, 60),
                    string.Empty,
                    sound_on))
                {
                    // Switching sound off plays no click, since the click plays only while sound
                    // is on.
                    PlayerPrefs.SetInt("sound", 1);
                }
            }
            else
            {
                if (
                    GUI.Button(new Rect(1095, 725, 80, 60),
                        string.Empty,
                        sound_off))
                {
                    // The check runs before sound is set back to 0, so the press that re-enables
                    // sound is itself silent.
                    if (PlayerPrefs.GetInt("sound") == 0)
                        audio.PlayOneShot(click_sound);
                    PlayerPrefs.SetInt("sound", 0);
                }
            }

            // Help replaces the main screen, and its close button returns here.
            if (
                GUI.Button(new Rect(1015, 725, 80, 60),
                    string.Empty,
                    help))
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                    audio.PlayOneShot(click_sound);
                ishelp = true;
                isplay = false;
            }
        }
        else if (isquit)
        {
            Debug.Log("isquit true");
        }
        else if (pinfo)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), pbg);

            if (
                GUI.Button(new Rect(1010, 720, 230, 60),
                    string.Empty,
                    next))
            {
                // Practice loads the game without the interstitial that the versus screen
                // requests.
                Application.LoadLevel("Play");
            }
        }
        else if (nam1)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), obg);
            GUI.Label(new Rect(450, 230, 400, 40), string.Empty, tbox1);
            Global.name1 = GUI.TextField(new Rect(450, 275, 300, 100), Global.name1, tboxtext1);

            // Next appears only once the name has at least 3 characters. On press, a longer name
            // is cut to 9, so an 11-character entry keeps its first 9, and the result is saved
            // under p1n.
            if (Global.name1.Length > 2)
            {
                if (
                    GUI.Button(new Rect(1010, 720, 230, 60),
                        string.Empty,
                        next))
                {
                    if (Global.name1.Length > 9)
                        Global.name1 = Global.name1.Substring(0, 9);
                    PlayerPrefs.SetString("p1n", Global.name1);
                    c1 = true;
                    nam1 = false;
                }
            }
        }
        else if (c1)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), select_country_bg);

            // Ten flag buttons sit in two rows of five, 250 units apart across and 200 down. Each
            // stores a fixed country index in Global.p1 and moves on to the second name screen.
            if (
                GUI.Button(new Rect(35, 220, 212, 146),
                    string.Empty,
                    aus))
            {
                Global.p1 = 0;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(285, 220, 212, 146),
                    string.Empty,
                    eng))
            {
                Global.p1 = 4;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(535, 220, 212, 146),
                    string.Empty,
                    chi))
            {
                Global.p1 = 3;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(785, 220, 212, 146),
                    string.Empty,
                    sco))
            {
                Global.p1 = 7;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(1035, 220, 212, 146),
                    string.Empty,
                    wal))
            {
                Global.p1 = 9;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(35, 420, 212, 146),
                    string.Empty,
                    bel))
            {
                Global.p1 = 1;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(285, 420, 212, 146),
                    string.Empty,
                    thi))
            {
                Global.p1 = 8;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(535, 420, 212, 146),
                    string.Empty,
                    ire))
            {
                Global.p1 = 6;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(785, 420, 212, 146),
                    string.Empty,
                    ger))
            {
                Global.p1 = 5;
                nam2 = true;
                c1 = false;
            }

            if (
                GUI.Button(new Rect(1035, 420, 212, 146),
                    string.Empty,
                    bra))
            {
                Global.p1 = 2;
                nam2 = true;
                c1 = false;
            }
        }
        else if (nam2)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), obg);
            GUI.Label(new Rect(450, 230, 400, 40), string.Empty, tbox2);
            Global.name2 = GUI.TextField(new Rect(450, 275, 300, 100), Global.name2, tboxtext2);

            // Same rule as for player one: at least 3 characters to continue, trimmed to 9 and
            // saved under p2n.
            if (Global.name2.Length > 2)
            {
                if (
                    GUI.Button(new Rect(1010, 720, 230, 60),
                        string.Empty,
                        next))
                {
                    if (Global.name2.Length > 9)
                        Global.name2 = Global.name2.Substring(0, 9);
                    PlayerPrefs.SetString("p2n", Global.name2);
                    c2 = true;
                    nam2 = false;
                }
            }
        }
        else if (c2)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), select_country_bg);

            // Same grid as for player one, but the index goes to Global.p2 and the flow moves on
            // to the versus screen.
            if (
                GUI.Button(new Rect(35, 220, 212, 146),
                    string.Empty,
                    aus))
            {
                Global.p2 = 0;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(285, 220, 212, 146),
                    string.Empty,
                    eng))
            {
                Global.p2 = 4;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(535, 220, 212, 146),
                    string.Empty,
                    chi))
            {
                Global.p2 = 3;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(785, 220, 212, 146),
                    string.Empty,
                    sco))
            {
                Global.p2 = 7;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(1035, 220, 212, 146),
                    string.Empty,
                    wal))
            {
                Global.p2 = 9;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(35, 420, 212, 146),
                    string.Empty,
                    bel))
            {
                Global.p2 = 1;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(285, 420, 212, 146),
                    string.Empty,
                    thi))
            {
                Global.p2 = 8;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(535, 420, 212, 146),
                    string.Empty,
                    ire))
            {
                Global.p2 = 6;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(785, 420, 212, 146),
                    string.Empty,
                    ger))
            {
                Global.p2 = 5;
                vs = true;
                c2 = false;
            }

            if (
                GUI.Button(new Rect(1035, 420, 212, 146),
                    string.Empty,
                    bra))
            {
                Global.p2 = 2;
                vs = true;
                c2 = false;
            }
        }
        else if (vs)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), obg);

            // Each player's stored index picks a flag from the ten-slot array, player one on the
            // left and player two on the right.
            GUI.DrawTexture(new Rect(180, 254, 420, 292), flags[Global.p1]);
            GUI.DrawTexture(new Rect(680, 254, 420, 292), flags[Global.p2]);
            // The VS label spans the whole canvas, so labelStyle's alignment decides where it
            // lands.
            GUI.Label(new Rect(0, 0, native_width, native_height), "VS", labelStyle);
            GUI.Label(new Rect(180, 550, 420, 100), Global.name1, labelStyle);
            GUI.Label(new Rect(680, 550, 420, 100), Global.name2, labelStyle);

            if (
                GUI.Button(new Rect(1010, 720, 230, 60),
                    string.Empty,
                    next))
            {
                // Requests the interstitial and loads Play on the same click; the scene change
                // replaces this menu.
                admobController.SendMessage("show_interstitial");
                Application.LoadLevel("Play");
            }
        }

        if (loading)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), dark);
            // Centres the loading image on the canvas: a 200-unit-wide texture gets x = 640 - 100
            // = 540.
            GUI.DrawTexture(new Rect(native_width / 2 - lod.width / 2, native_height / 2 - lod.height / 2, lod.width, lod.height), lod);
        }
    }

    /// <summary>
    /// Sets isplay and clears help, quit and pinfo. Any name or country flag left set is outranked,
    /// because isplay comes earlier in OnGUI's chain, so the main screen shows unless the exit
    /// popup is flagged.
    /// </summary>
    public virtual void not_end()
    {
        isplay = true;
        ishelp = false;
        isquit = false;
        pinfo = false;
    }

    public virtual void Main()
    {
    }
}

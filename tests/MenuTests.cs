/*
 * Drives Program.Run with scripted input lines and checks the printed trace of GUI calls, audio,
 * ad requests and level loads, plus the PlayerPrefs and Global values left behind. The constructor
 * resets the shared static state before each test, and a test may run several sessions in a row so
 * that values saved in one are read by the next. Taps are given in screen pixels and are mapped by
 * GUI.Button through the current GUI.matrix, so at the default 1280x800 a tap's pixels equal
 * layout units.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// PlayerPrefs, Global and the engine stand-in are static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    public MenuTests()
    {
        // DeleteAll empties the in-memory values and rewrites playerprefs.txt, so music, sound and
        // names from an earlier test or run do not carry over.
        PlayerPrefs.DeleteAll();
        Screen.width = 1280;
        Screen.height = 800;
    }

    // Runs the start on these input lines and returns what it printed.
    private static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        // The writer is not restored afterwards; each Run replaces it, so the result holds only
        // this session's output.
        Console.SetOut(output);
        // StringReader returns each line and then null, which ends Run's loop; with no lines, only
        // Start and one frame run.
        Program.Run(new StringReader(string.Join("\n", lines)));
        return output.ToString();
    }

    private static AudioSource MenuMusic()
    {
        // Program.menu is rebuilt by every Run, so this reads the latest session's source.
        return (AudioSource)Program.menu.GetComponent(typeof(AudioSource));
    }

    [Fact]
    public void OpenMenuPlaysMusicAndReadsSavedNames()
    {
        // Set to 0 first, so the assertion below shows that opening the menu puts it back to 1.
        Time.timeScale = 0f;
        string output = Run();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(MenuMusic().isPlaying && MenuMusic().loop);
        Assert.Equal("bg_music", MenuMusic().clip.name);
        Assert.Contains("texture bg\nlabel title \"\"\nbutton exit_guistyle\nbutton btn_practice", output);

        // These reach the next session because PlayerPrefs keeps them both in memory and in its
        // file.
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetString("p1n", "Ann");
        PlayerPrefs.SetString("p2n", "Ben");
        Run();
        Assert.False(MenuMusic().isPlaying);
        Assert.Equal("Ann", Global.name1);
        Assert.Equal("Ben", Global.name2);
    }

    [Fact]
    public void MusicSwitchStopsAndRestarts()
    {
        // Running the same tap twice toggles the saved music flag from 0 to 1 and back to 0.
        Run("tap 1175 725");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.False(MenuMusic().isPlaying);

        Run("tap 1175 725");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.True(MenuMusic().isPlaying && MenuMusic().loop);
        Assert.Equal("bg_music", MenuMusic().clip.name);
    }

    [Fact]
    public void SoundSwitchSilencesClicks()
    {
        string output = Run("tap 1095 725", "tap 40 647");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.DoesNotContain("one-shot", output);

        output = Run("tap 1095 725", "tap 40 647");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Contains("one-shot click_sound", output);
    }

    [Fact]
    public void PracticeShowsInfoThenLoadsPlay()
    {
        Global.mode = 1;
        string output = Run("tap 40 260", "tap 1010 720");
        Assert.Equal(0, Global.mode);
        Assert.Contains("texture pbg\nbutton next tapped\nload level Play", output);
        Assert.Equal("Play", Application.loadedLevelName);
    }

    [Fact]
    public void MatchSetUpTakesNamesAndCountries()
    {
        // Next is not there for "Al", so its tap falls through and the longer name is taken.
        string output = Run("tap 40 330", "type Al", "tap 1010 720", "type Alexander12", "tap 1010 720",
            "tap 285 220", "type Bob", "tap 1010 720", "tap 1035 420", "tap 1010 720");
        Assert.Equal(1, Global.mode);
        Assert.Equal("Alexander", PlayerPrefs.GetString("p1n", null));
        Assert.Equal("Bob", PlayerPrefs.GetString("p2n", null));
        Assert.Equal(4, Global.p1);
        Assert.Equal(2, Global.p2);
        Assert.Contains("texture flags[4]\ntexture flags[2]\nlabel labelStyle \"VS\"\nlabel labelStyle \"Alexander\"\n"
            + "label labelStyle \"Bob\"\nbutton next tapped\nad: interstitial asked for\nload level Play", output);
    }

    [Fact]
    public void RateAndMoreGamesOpenTheirAddresses()
    {
        string output = Run("tap 40 647", "tap 40 570");
        Assert.Contains("open url https://play.google.com/store/apps/details?id=com.example.snooker.pro2015.free", output);
        Assert.Contains("open url https://play.google.com/store/apps/developer?id=Example%20Games&hl=en", output);
    }

    [Fact]
    public void StretchedLayoutMapsTapsToTheSameButton()
    {
        // Scale is 1920/1280 = 1.5 on x and 1200/800 = 1.5 on y, so the tap (600, 450) maps to
        // (400, 300).
        Screen.width = 1920;
        Screen.height = 1200;
        // Practice at (400, 300) in layout units; mapped on one axis only, the tap hits nothing.
        Assert.Contains("button btn_practice tapped", Run("tap 600 450"));
    }

    [Fact]
    public void PlaySceneMusicFollowsThePreference()
    {
        // Run returns right after LoadPlay, so the output ends with what the Play scene's Start
        // prints, and with music set to 1 nothing follows the load.
        Assert.EndsWith("load level Play\naudio play bg looped\n", Run("tap 40 260", "tap 1010 720"));

        PlayerPrefs.SetInt("music", 1);
        Assert.EndsWith("load level Play\n", Run("tap 40 260", "tap 1010 720"));
    }

    [Fact]
    public void ExitThenNoBringsTheMenuBack()
    {
        // (700, 500) lies in the no button's rect, x 650..850 and y 470..550, so the popup closes
        // and the next frame draws the menu again.
        string output = Run("tap 1200 90", "tap 700 500");
        Assert.Contains("ad: interstitial asked for", output);
        Assert.Contains("texture quit_bg\nbutton yes\nbutton no tapped\n-- frame\ntexture bg\nlabel title \"\"\nbutton exit_guistyle", output);
    }

    [Fact]
    public void ExitThenYesQuits()
    {
        // (500, 500) hits yes (x 430..630); Quit sets hasQuit, so Run returns after that frame and
        // the third tap is never read, while the no button is still drawn in the same OnGUI call.
        string output = Run("tap 1200 90", "tap 500 500", "tap 40 260");
        Assert.EndsWith("button yes tapped\nquit\nbutton no\n", output);
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        string output = Run("tap 1015 725", "tap 1185 10");
        Assert.Contains("button help tapped", output);
        Assert.Contains("texture help_bg\nbutton close tapped\naudio one-shot click_sound\n-- frame\ntexture bg\nlabel title", output);
    }
}

// The tests' host: a fresh start of the engine stand-in and the plug-ins, with the start example's
// scenes registered, so that each test drives the game's scripts as the example joins them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Host
{
    /// <summary>A first launch: no save, no objects, the game's static state cleared.</summary>
    public static void Fresh()
    {
        FrameLoop.Reset();
        FrameLoop.Log = null;
        Adunion4Unity.Instance.Reset();
        CompleteProject.Purchaser.OwnRemoveAdsForTest(false);
        Uimanager.lvStory.Clear();
        Uimanager.combo = 0;
        Scenes.settingsUrl = new Uri(Program.SettingsFile()).AbsoluteUri;
        Scenes.Register();
    }

    /// <summary>Loads a scene and runs the frames of the given span.</summary>
    public static void Load(string scene, float seconds = 1f)
    {
        SceneManager.LoadScene(scene);
        FrameLoop.Step();
        FrameLoop.Run(seconds);
    }

    /// <summary>Opens a level from a fresh menu in the mode its name says, as the menu stores MOD.</summary>
    public static void Level(string scene, float seconds = 1f)
    {
        Load("Main");
        PlayerPrefs.SetInt("MOD", scene.StartsWith("Level") ? 2 : scene.StartsWith("TrollLv") ? 3 : 1);
        Load(scene, seconds);
    }

    /// <summary>Taps the pick marker of the named character.</summary>
    public static void Pick(string character) =>
        Uimanager.instance.lisUiChoose.First(m => m && m.GetComponent<ChooseEnamy>().taget.name == character).SendMessage("OnMouseChoose");

    public static int Coins => PlayerPrefs.GetInt("COIN");
}

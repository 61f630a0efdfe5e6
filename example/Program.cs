// The start: plays Unity's part for one session of the game. It loads scene "Main", runs the frame
// loop and taps, as a player would, through the game's own scripts; where a round waits for a
// contact that the physics engine would report, it delivers that contact and says so.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Main follows one fixed path: the menu, one round, Next or Replay, then Home, and it returns
    /// 0. A positional argument opens that scene in place of the Story mode tap.
    /// </summary>
    public static int Main(string[] args)
    {
        // The first argument without a "--" prefix names the scene. With "TrollLv3 --log" it is
        // "TrollLv3"; with only flags it is null, which takes the Story mode branch.
        string start = args.FirstOrDefault(a => !a.StartsWith("--"));
        // The save sits in the working directory, so runs started from the same directory share
        // progress.
        FrameLoop.Reset(Path.Combine(Environment.CurrentDirectory, "player.save"));
        FrameLoop.Log = args.Contains("--log") ? Console.Out : null;
        // This is set before Register and before the first load, because BuildMain copies
        // settingsUrl into LoadAPIID.linkId when Main is built.
        Scenes.settingsUrl = new Uri(SettingsFile()).AbsoluteUri;
        // This must precede LoadScene, because Register is what hooks the scene builder to
        // sceneLoaded.
        Scenes.Register();

        Say("Unity loads scene Main");
        SceneManager.LoadScene("Main");
        FrameLoop.Run(1f);
        Say($"Main menu: coins {Coins()}, best combos \"{UImanagerMain.instance.bestComBoSTR.text}\" \"{UImanagerMain.instance.bestComBoDM.text}\"");
        if (start == null)
        {
            Say("The player taps Story mode");
            UImanagerMain.instance.LoadLvStory();
        }
        else
        {
            Say("The player opens " + start);
            // MOD follows the scene name: "Level…" gives 2, "TrollLv…" gives 3, and anything else,
            // such as "StoryLv9", gives 1. It is written before the load, as the menu would write
            // it.
            PlayerPrefs.SetInt("MOD", start.StartsWith("Level") ? 2 : start.StartsWith("TrollLv") ? 3 : 1);
            SceneManager.LoadScene(start);
        }
        // One step lets the new scene run before PlayRound reads Managerlv.instance.
        FrameLoop.Step();
        PlayRound();
        if (Managerlv.instance.AdModStyle == Mod.troll)
        {
            Say("The player taps Replay");
            Uimanager.instance.OnReplay();
        }
        else
        {
            Say("The player taps Next");
            Uimanager.instance.OnNext();
        }
        FrameLoop.Run(1f);
        Say($"Level loaded: {Application.loadedLevelName}, coins {Coins()}");
        Say("The player taps Home");
        Uimanager.instance.OnBackTomainmenu();
        FrameLoop.Run(1f);
        Say($"Main menu: coins {Coins()}, best combos \"{UImanagerMain.instance.bestComBoSTR.text}\" \"{UImanagerMain.instance.bestComBoDM.text}\"");
        FrameLoop.Quit();
        Say("Saved; run again to play as a returning player");
        return 0;
    }

    static void PlayRound()
    {
        string level = Application.loadedLevelName;
        Say($"Level loaded: {level} (mode {Managerlv.instance.AdModStyle}, level {Managerlv.instance.ValueLevel}, script {Managerlv.instance.script})");
        if (!Scenes.Built(level))
        {
            Say($"The example does not build the scene of {level}, so no round is played there");
            FrameLoop.Run(1f);
            return;
        }
        Rounds.PickAndPlay(level, Say);
        // It waits at most 1000 steps for the result panel, so a round that never ends still
        // reaches the report below, as "no result".
        for (int i = 0; i < 1000 && !Uimanager.instance.panelResult.activeInHierarchy; i++) FrameLoop.Step();
        FrameLoop.Run(6f);
        var result = Uimanager.instance.panelResult.transform;
        // The third child is checked first: when it is active, the text of its first child is the
        // outcome. Otherwise an active first child means win and an active second child means
        // loss.
        string outcome = result.GetChild(2).gameObject.activeInHierarchy ? result.GetChild(2).GetChild(0).GetComponent<Text>().text
            : result.GetChild(0).gameObject.activeInHierarchy ? "win" : result.GetChild(1).gameObject.activeInHierarchy ? "loss" : "no result";
        Say($"Result: {outcome}; died first: {(Uimanager.instance.dieObject ? Uimanager.instance.dieObject.name : "nobody")}, combo {Uimanager.combo}, coins {Coins()}");
    }


    static int Coins() => PlayerPrefs.GetInt("COIN");

    static void Say(string line) => Console.WriteLine("> " + line);

    /// <summary>The shipped remote settings, src/settings.json, found above the program.</summary>
    public static string SettingsFile()
    {
        // It walks from the program's directory up to the root and takes the first
        // src/settings.json it finds. It throws FileNotFoundException when no ancestor has one.
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "src", "settings.json"))) return Path.Combine(dir.FullName, "src", "settings.json");
        throw new FileNotFoundException("src/settings.json");
    }
}

/*
 * Drives the level screen end to end. Each test starts from Host.Fresh, opens a level, then taps
 * Uimanager's buttons, steps or runs the frame loop, and checks panels, PlayerPrefs keys, the
 * combo, the coins and the active scene. Host.Level stores MOD from the scene name's prefix:
 * StoryLv33 gives 1 (story), Level1 gives 2 (domino) and TrollLv3 gives 3 (troll). LoadScene only
 * records a pending scene, so tests step the frame loop before reading
 * Application.loadedLevelName.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelScreenTests
{
    /// <summary>
    /// In the result panel, child 0 shows on a win and child 1 on a loss, and the first child of
    /// child 2 holds the practice verdict.
    /// </summary>
    static Transform Result => Uimanager.instance.panelResult.transform;

    /// <summary>Story level 33 from a fresh menu, played to its result with the given pick.</summary>
    static void PlayStory33(string pick)
    {
        Host.Fresh();
        Host.Level("StoryLv33", 2f);
        Host.Pick(pick);
        Uimanager.instance.OnClickStart();
        Rounds.Play("StoryLv33", _ => { });
        // Picking Player wins this round and picking PlayerGun loses it; 12 seconds of frames let
        // the round reach the result panel.
        FrameLoop.Run(12f);
    }

    [Fact]
    public void LevelStartReadsModeAndLevelFromTheSceneAndSavesTheQueue()
    {
        Host.Fresh();
        Host.Level("StoryLv33", 14f);
        Assert.Equal(Mod.story, Managerlv.instance.AdModStyle);
        Assert.Equal(33, Managerlv.instance.ValueLevel);
        // The first queued story level is 14, saved under _STORY1. _STORY0 reads 0, which GetInt
        // also returns for a key that was never set.
        Assert.Equal(14, Uimanager.lvStory[0]);
        Assert.Equal(0, PlayerPrefs.GetInt("_STORY0"));
        Assert.Equal(14, PlayerPrefs.GetInt("_STORY1"));
        Assert.Equal("+0", Uimanager.instance.key.transform.GetChild(2).GetComponent<Text>().text);
        Assert.Equal(6.5f, CameraManager.instance.transform.GetChild(0).GetComponent<Camera>().orthographicSize);

        Host.Fresh();
        Host.Level("Level1");
        Assert.Equal(Mod.domino, Managerlv.instance.AdModStyle);
        Assert.Equal(1, Managerlv.instance.ValueLevel);
        Assert.Equal(4, PlayerPrefs.GetInt("_DOMINO1"));

        Host.Fresh();
        Host.Level("TrollLv3");
        Assert.Equal(Mod.troll, Managerlv.instance.AdModStyle);
        Assert.Equal(3, Managerlv.instance.ValueLevel);
        Assert.InRange(Managerlv.instance.script, 1, 4);
    }

    [Fact]
    public void StartWithoutAPickWarnsAndWithAPickPlays()
    {
        Host.Fresh();
        Host.Level("StoryLv33", 2f);
        Uimanager.instance.OnClickStart();
        Assert.True(Uimanager.instance.notSeleted.activeInHierarchy);
        FrameLoop.Run(2.1f);
        Assert.False(Uimanager.instance.notSeleted.activeInHierarchy);

        Host.Pick("Player");
        Assert.Same(Story14.instance.player, Uimanager.instance.chosedObject);
        Assert.True(Uimanager.instance.playBtn.activeInHierarchy);
        Uimanager.instance.OnClickStart();
        Assert.False(Uimanager.instance.isChoose);
        FrameLoop.Run(1.2f);
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
    }

    [Fact]
    public void WinRaisesTheComboAndPaysTheKeys()
    {
        PlayStory33("Player");
        Assert.True(Result.GetChild(0).gameObject.activeInHierarchy);
        // From combo 0, a win gives combo 1, which is saved as MAX_COMBO_STORY and reported to
        // STR_BEST, where the stub keeps the best score. The win also pays 10 coins, starting from
        // 0.
        Assert.Equal(1, Uimanager.combo);
        Assert.Equal(1, PlayerPrefs.GetInt("MAX_COMBO_STORY"));
        Assert.Equal(1, Social.best["STR_BEST"]);
        Assert.Equal(10, Host.Coins);
    }

    [Fact]
    public void LossTakesFiveCoinsButNeverBelowZeroAndResetsTheCombo()
    {
        Host.Fresh();
        // Combo 3 lets the loss visibly reset it. With 3 coins, a five-coin penalty would give -2,
        // so expecting 0 checks that coins stop at zero.
        Uimanager.combo = 3;
        Host.Level("StoryLv33", 2f);
        PlayerPrefs.SetInt("COIN", 3);
        Host.Pick("PlayerGun");
        Uimanager.instance.OnClickStart();
        Rounds.Play("StoryLv33", _ => { });
        FrameLoop.Run(12f);
        Assert.True(Result.GetChild(1).gameObject.activeInHierarchy);
        Assert.Equal(0, Uimanager.combo);
        Assert.Equal(0, Host.Coins);
    }

    [Fact]
    public void PracticeOnlyShowsPerfectOrFailed()
    {
        foreach (var (pick, text) in new[] { ("Player", "Perfect !"), ("PlayerGun", "Failed !") })
        {
            Host.Fresh();
            Host.Load("Main");
            // Host.Load is used instead of Host.Level, so this test writes no MOD key itself;
            // PRACTICE is set after the menu loads.
            PlayerPrefs.SetInt("PRACTICE", 1);
            Host.Load("StoryLv33", 2f);
            Host.Pick(pick);
            Uimanager.instance.OnClickStart();
            Rounds.Play("StoryLv33", _ => { });
            FrameLoop.Run(12f);
            Assert.Equal(text, Result.GetChild(2).GetChild(0).GetComponent<Text>().text);
            // Practice leaves both the combo and the coins at 0 for either pick.
            Assert.Equal(0, Uimanager.combo);
            Assert.Equal(0, Host.Coins);
        }
    }

    [Fact]
    public void ReplayAndNextLoadAnotherLevelFromTheQueue()
    {
        Host.Fresh();
        Host.Load("Main");
        PlayerPrefs.SetInt("IS_NEW", 0);
        Host.Load("StoryLv33");
        // Level 33, loaded directly, is not in the story queue, and OnReplay loads a different
        // scene at the next step.
        Assert.DoesNotContain(33, Uimanager.lvStory);
        Uimanager.instance.OnReplay();
        FrameLoop.Step();
        Assert.NotEqual("StoryLv33", Application.loadedLevelName);

        Host.Fresh();
        Host.Level("TrollLv3");
        PlayerPrefs.SetInt("IS_NEW", 0);
        // Both the saved new-player flag and the live one are cleared before OnReplay, which then
        // leaves 10 levels queued, none of them level 3.
        Uimanager.instance.isNew = false;
        Uimanager.instance.OnReplay();
        Assert.Equal(10, Uimanager.lvStory.Count);
        Assert.DoesNotContain(3, Uimanager.lvStory);
    }

    [Fact]
    public void TrollFirstRunShowsHowToPlayAndReplaysTheFixedFirstChoice()
    {
        Host.Fresh();
        Host.Load("Main");
        UImanagerMain.instance.LoadLvCrz();
        FrameLoop.Step();
        FrameLoop.Run(1.5f);
        // A first troll run sets isNew, shows how-to-play and stores IS_NEW 0; its replay goes to
        // TrollLv2 rather than to a queued level.
        Assert.True(Uimanager.instance.isNew);
        Assert.True(Uimanager.instance.howPlay.activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("IS_NEW"));
        Uimanager.instance.OnReplay();
        FrameLoop.Step();
        Assert.Equal("TrollLv2", Application.loadedLevelName);
    }

    [Fact]
    public void SkipCostsFiveCoinsOrOpensTheShop()
    {
        Host.Fresh();
        Host.Level("StoryLv33");
        Uimanager.instance.OnNeckLevel();
        Assert.True(Uimanager.instance.shop.activeInHierarchy);
        Assert.Equal("StoryLv33", Application.loadedLevelName);

        PlayerPrefs.SetInt("COIN", 7);
        Uimanager.instance.OnNeckLevel();
        FrameLoop.Step();
        // With 0 coins, skipping only opens the shop. With 7 coins, a skip costs 5, leaving 2, and
        // loads the first queued level, StoryLv14; the same skip from TrollLv3 loads TrollLv1.
        Assert.Equal(2, Host.Coins);
        Assert.Equal("StoryLv14", Application.loadedLevelName);

        Host.Fresh();
        Host.Level("TrollLv3");
        PlayerPrefs.SetInt("COIN", 7);
        Uimanager.instance.OnNeckLevel();
        FrameLoop.Step();
        Assert.Equal(2, Host.Coins);
        Assert.Equal("TrollLv1", Application.loadedLevelName);
    }

    [Fact]
    public void BackToTheMenuClearsTheQueueAndTheCombo()
    {
        PlayStory33("Player");
        // After the win's 10 coins, leaving empties the queue, resets the combo and stores IS_NEW
        // 0; a second later the menu still shows 10.
        Uimanager.instance.OnBackTomainmenu();
        Assert.Empty(Uimanager.lvStory);
        Assert.Equal(0, Uimanager.combo);
        Assert.Equal(0, PlayerPrefs.GetInt("IS_NEW"));
        FrameLoop.Run(1f);
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal("10", UImanagerMain.instance.coinsTxt.text);
    }

    [Fact]
    public void PauseSkipPanelsAndPracticeReplay()
    {
        Host.Fresh();
        Host.Level("StoryLv33");
        var ui = Uimanager.instance;
        // Skip runs the game at ten times speed and hides its button; pausing, the menu panel and
        // ADStime(false) each leave timeScale at 0.
        ui.Skip();
        Assert.Equal(10f, Time.timeScale);
        Assert.False(ui.skipBtn.activeInHierarchy);
        ui.Pause(true);
        Assert.Equal(0f, Time.timeScale);
        ui.Pause(false);
        ui.OnOpenMainmenuPanel(true);
        Assert.True(ui.mainmenuPanel.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
        ui.OnOpenMainmenuPanel(false);
        ui.ADStime(false);
        Assert.Equal(0f, Time.timeScale);
        ui.ADStime(true);
        ui.StartCoroutine(ui.OnHowToPlay());
        Assert.Equal("Watch the story.", ui.howPlay.transform.GetChild(0).GetComponent<Text>().text);
        FrameLoop.Run(5.1f);
        Assert.False(ui.howPlay.activeInHierarchy);
        // AddKey adds to the stored coins, 0 + 5 = 5; ReplayPratice then reloads StoryLv33 with a
        // new Uimanager.
        ui.AddKey(5);
        Assert.Equal(5, Host.Coins);
        ui.ReplayPratice();
        FrameLoop.Step();
        Assert.Equal("StoryLv33", Application.loadedLevelName);
        Assert.NotSame(ui, Uimanager.instance);
    }

    [Fact]
    public void UnpaidRemoveAdsShowsTheFailurePanelAndTheVideoLeadsToTheNextLevel()
    {
        Host.Fresh();
        Host.Level("StoryLv33");
        Uimanager.instance.OpenShop();
        Assert.True(CompleteProject.Purchaser.instance.transform.GetChild(0).gameObject.activeInHierarchy);
        // Without ownership, buying remove-ads shows the failure outcome (child 1), hides the
        // success outcome (child 0) and leaves REMOVEADS at 0.
        Uimanager.instance.BuyRemoveADS();
        var outcome = Uimanager.instance.panelAds.transform.GetChild(1);
        Assert.True(outcome.GetChild(1).gameObject.activeInHierarchy);
        Assert.False(outcome.GetChild(0).gameObject.activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("REMOVEADS"));

        Uimanager.instance.WatchADStoNext();
        FrameLoop.Run(1f);
        Assert.Equal("StoryLv33", Application.loadedLevelName);
        // The scene stays put until the video is reported finished; then the next step loads
        // StoryLv14.
        Adunion4Unity.Instance.FinishVideo();
        FrameLoop.Step();
        Assert.Equal("StoryLv14", Application.loadedLevelName);

        FrameLoop.Step();
        CompleteProject.Purchaser.OwnRemoveAdsForTest(true);
        // Uimanager.instance is now the new scene's instance. With ownership, buying shows the
        // success outcome, hides the ads button and stores REMOVEADS 1.
        Uimanager.instance.BuyRemoveADS();
        Assert.True(Uimanager.instance.panelAds.transform.GetChild(1).GetChild(0).gameObject.activeInHierarchy);
        Assert.False(Uimanager.instance.btnAds.activeInHierarchy);
        Assert.Equal(1, PlayerPrefs.GetInt("REMOVEADS"));
    }
}

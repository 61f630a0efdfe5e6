/*
 * Loads the Main menu scene from a fresh save and drives its buttons, then checks saved
 * PlayerPrefs keys, visible texts, coins and the scene each action opens. Menu performs the reset
 * and load and returns the menu singleton. Opened triggers an action, steps one frame and reads
 * the loaded scene name, because a scene change only shows after a frame. Shop, ad, gift and
 * remote-settings tests go through the singletons the menu creates. Several of those singletons
 * must survive reloads of Main.
 */
using System.IO;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static UImanagerMain Menu()
    {
        Host.Fresh();
        Host.Load("Main");
        return UImanagerMain.instance;
    }

    /// <summary>
    /// The single frame step matters: reading loadedLevelName directly after tap would still give
    /// the menu.
    /// </summary>
    static string Opened(System.Action tap)
    {
        tap();
        FrameLoop.Step();
        return Application.loadedLevelName;
    }

    /// <summary>
    /// Story buttons are ordered by level, so level 1 is child 0 and level 2 is child 1.
    /// </summary>
    static GameObject Button(int level) => UImanagerMain.instance.panelLislevelStory.transform.GetChild(level - 1).gameObject;

    [Fact]
    public void FirstLaunchSetsUpTheSaveAndShowsIt()
    {
        var menu = Menu();
        Assert.Equal(1, PlayerPrefs.GetInt("IS_NEW"));
        Assert.Equal(0, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(0, PlayerPrefs.GetInt("LOCKLVSTORY1"));
        // Locked prices are random within ranges, so the test checks bounds, not exact values.
        Assert.InRange(PlayerPrefs.GetInt("LOCKLVSTORY2"), 1000, 2600);
        Assert.InRange(PlayerPrefs.GetInt("LOCKLV2"), 500, 1500);
        Assert.True(PlayerPrefs.HasKey("NAME"));
        Assert.Equal("Story: 0", menu.bestComBoSTR.text);
        Assert.Equal("Domino: 0", menu.bestComBoDM.text);
        Assert.Equal("0", menu.coinsTxt.text);
        Assert.Equal(0, PlayerPrefs.GetInt("REMOVEADS"));
        Assert.False(Adunion4Unity.Instance.adFree);
        Assert.Equal("watch to Get 5 Key", TimeDelayGetKey.instance.adsbtn.GetComponent<Text>().text);
        Assert.Empty(FrameLoop.errors);
        // Reloading Main must keep the same AdmodADS object rather than create a second one; the
        // bool check confirms it was not destroyed.
        var ads = AdmodADS.instance;
        Host.Load("Main");
        Assert.Same(ads, AdmodADS.instance);
        Assert.True(AdmodADS.instance);
    }

    [Fact]
    public void QuitAddsThisSessionsPlayTimeToTheSavedTotal()
    {
        Host.Fresh();
        PlayerPrefs.SetInt("RATING", 0);
        PlayerPrefs.SetFloat("TIME_PLAYED", 100f);
        // Two seconds spent in Main added to the stored 100 should save about 102 on quit; ±0.1
        // absorbs frame timing.
        Host.Load("Main", 2f);
        FrameLoop.Quit();
        Assert.InRange(PlayerPrefs.GetFloat("TIME_PLAYED"), 101.9f, 102.1f);
    }

    [Fact]
    public void StoryModeFirstPlaysLevel33ThenALevelStillInTheSavedQueue()
    {
        var menu = Menu();
        Assert.Equal("StoryLv33", Opened(menu.LoadLvStory));
        Assert.Equal(70, Host.Coins);
        Host.Load("Main", 0.1f);
        // Clearing all sixty queue slots and putting 12 in slot 7 leaves level 12 as the only
        // queued entry, so the pick is deterministic.
        for (int i = 0; i < 60; i++) PlayerPrefs.SetInt("_STORY" + i, 0);
        PlayerPrefs.SetInt("_STORY7", 12);
        Assert.Equal("StoryLv12", Opened(UImanagerMain.instance.LoadLvStory));
    }

    [Fact]
    public void DominoModeFirstPlaysLevel1ThenALevelStillInTheSavedQueue()
    {
        var menu = Menu();
        Assert.Equal("Level1", Opened(menu.LoadLvDomino));
        Assert.Equal(70, Host.Coins);
        Host.Load("Main", 0.1f);
        // Same approach with the forty domino slots: only slot 3 holds a level, 7.
        for (int i = 0; i < 40; i++) PlayerPrefs.SetInt("_DOMINO" + i, 0);
        PlayerPrefs.SetInt("_DOMINO3", 7);
        Assert.Equal("Level7", Opened(UImanagerMain.instance.LoadLvDomino));
    }

    [Fact]
    public void TrollModeFirstPlaysTrollLevel1ThenARandomOne()
    {
        var menu = Menu();
        Assert.Equal("TrollLv1", Opened(menu.LoadLvCrz));
        Host.Load("Main", 0.1f);
        string next = Opened(UImanagerMain.instance.LoadLvCrz);
        // "TrollLv" is seven characters, so Substring(7) is the level number, which must lie
        // between 1 and 11.
        Assert.InRange(int.Parse(next.Substring(7)), 1, 11);
        Assert.Equal(3, PlayerPrefs.GetInt("MOD"));
    }

    [Fact]
    public void LevelListShowsPricesPlaysUnlockedBuysLockedAndRefusesWithoutCoins()
    {
        var menu = Menu();
        PlayerPrefs.SetInt("MOD", 2);
        menu.OpenList(true);
        menu.ChooseModOpenList();
        Assert.Equal("Play", Button(1).transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        int price = PlayerPrefs.GetInt("LOCKLVSTORY2");
        Assert.Equal(price.ToString(), Button(2).transform.GetChild(1).GetChild(0).GetComponent<Text>().text);

        // A fresh save has 0 coins, so buying the locked level 2 must show the not-enough-money
        // panel instead.
        menu.PlayPractice(Button(2));
        Assert.True(menu.showNotInoughMoney.activeInHierarchy);

        // Setting coins to the price plus 3 means a successful purchase leaves exactly 3. The lock
        // key drops to 0, and the level loads within a second in practice mode.
        PlayerPrefs.SetInt("COIN", price + 3);
        menu.PlayPractice(Button(2));
        Assert.Equal(3, Host.Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("LOCKLVSTORY2"));
        FrameLoop.Run(1f);
        Assert.Equal("StoryLv2", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("PRACTICE"));

        Host.Load("Main");
        UImanagerMain.instance.OpenList(true);
        UImanagerMain.instance.ChooseModOpenList();
        // The first button opens StoryLv19, and the level manager only reports mode and level
        // number one frame after the load.
        UImanagerMain.instance.PlayPractice(Button(1));
        FrameLoop.Step();
        Assert.Equal("StoryLv19", Application.loadedLevelName);
        FrameLoop.Step();
        Assert.Equal(Mod.story, Managerlv.instance.AdModStyle);
        Assert.Equal(19, Managerlv.instance.ValueLevel);

        Host.Load("Main");
        // With only domino slot 2 holding 9, Play Now must open Level9 and store MOD 2.
        for (int i = 0; i < 40; i++) PlayerPrefs.SetInt("_DOMINO" + i, 0);
        PlayerPrefs.SetInt("_DOMINO2", 9);
        UImanagerMain.instance.OpenList(false);
        Assert.Equal("Level9", Opened(UImanagerMain.instance.ChooseModPlayNow));
        Assert.Equal(2, PlayerPrefs.GetInt("MOD"));
    }

    [Fact]
    public void ShopOpensAndAnUnpaidPurchaseRemovesNoAds()
    {
        var menu = Menu();
        PlayerPrefs.SetInt("COIN", 42);
        menu.OpenShop();
        var panel = Purchaser.instance.transform.GetChild(0);
        Assert.True(panel.gameObject.activeInHierarchy);
        Assert.Equal("42", Purchaser.instance.coinsText.text);
        menu.ShopSetting(2);
        Assert.False(panel.GetChild(0).GetChild(2).GetChild(0).gameObject.activeInHierarchy);
        Assert.True(panel.GetChild(0).GetChild(2).GetChild(1).gameObject.activeInHierarchy);

        // Buying without owning the item leaves REMOVEADS at 0 even after a restore.
        Purchaser.instance.BuyNonConsumable();
        menu.RestoreShop();
        Assert.Equal(0, PlayerPrefs.GetInt("REMOVEADS"));
        Assert.False(AdmodADS.instance.isRemoveADS);

        // After the test hook grants ownership, restore sets REMOVEADS, and a purchase then sets
        // it again and turns on both ad-free flags.
        Purchaser.OwnRemoveAdsForTest(true);
        menu.RestoreShop();
        Assert.Equal(1, PlayerPrefs.GetInt("REMOVEADS"));
        PlayerPrefs.SetInt("REMOVEADS", 0);
        Purchaser.instance.BuyNonConsumable();
        Assert.Equal(1, PlayerPrefs.GetInt("REMOVEADS"));
        Assert.True(AdmodADS.instance.isRemoveADS);
        Assert.True(Adunion4Unity.Instance.adFree);
    }

    [Fact]
    public void LeaderboardShowsTheBestCombos()
    {
        var menu = Menu();
        var log = new StringWriter();
        // The log writer is swapped in before the submission so the leaderboard output can be
        // searched afterwards.
        FrameLoop.Log = log;
        AdmodADS.instance.GetComponent<LeaderboardController>().SubmitDomino(4);
        menu.ShowLeaderBoad();
        Assert.Contains("Leaderboard DM_BEST: 4", log.ToString());
    }

    [Fact]
    public void WatchedVideoGivesFiveKeysAndTheIconHidesWhileTheShopIsOpen()
    {
        var menu = Menu();
        Adunion4Unity.Instance.TapVideoIcon();
        FrameLoop.Step();
        Assert.Equal("20", Adunion4Unity.Instance.videoPlaying);
        // No coins arrive until FinishVideo; only then are five keys added, along with a toast.
        Assert.Equal(0, Host.Coins);
        Adunion4Unity.Instance.FinishVideo();
        Assert.Equal(5, Host.Coins);
        Assert.Equal("Add 5 Keys", Adunion4Unity.Instance.lastToast);

        menu.OpenShop();
        Assert.False(Adunion4Unity.Instance.videoIconShown);
        // Hiding the shop panel by hand should bring the video icon back after one frame.
        Purchaser.instance.transform.GetChild(0).gameObject.SetActive(false);
        FrameLoop.Step();
        Assert.True(Adunion4Unity.Instance.videoIconShown);
    }

    [Fact]
    public void GiftPaysOnlyWhenTheCountdownIsUp()
    {
        Menu();
        var gift = TimeDelayGetKey.instance;
        gift.GetGift();
        FrameLoop.Run(0.3f);
        // The gift text is red while the countdown runs, and pressing too early pays nothing.
        Assert.Equal(Color.red, gift.gift.GetComponent<Text>().color);
        FrameLoop.Run(2f);
        Assert.Equal(0, Host.Coins);
        Assert.StartsWith("29 : ", gift.gift.GetComponent<Text>().text);

        gift.GetTime();
        Assert.Equal(23, PlayerPrefs.GetInt("TIMEADS"));

        // Backdating the saved start time, using the HOUSE and MINUE keys as they stand, by forty
        // minutes lets the next gift pay 30 coins.
        var start = System.DateTime.Now.AddMinutes(-40);
        PlayerPrefs.SetInt("YEAR", start.Year);
        PlayerPrefs.SetInt("MONTH", start.Month);
        PlayerPrefs.SetInt("DAY", start.Day);
        PlayerPrefs.SetInt("HOUSE", start.Hour);
        PlayerPrefs.SetInt("MINUE", start.Minute);
        Host.Load("Main");
        TimeDelayGetKey.instance.GetGift();
        FrameLoop.Run(1f);
        Assert.Equal(30, Host.Coins);
        Assert.Equal(29, PlayerPrefs.GetInt("TIMEADS"));

        // Watching the ad on top of that adds five more, for 35.
        TimeDelayGetKey.instance.GetADS();
        Adunion4Unity.Instance.FinishVideo();
        FrameLoop.Run(1f);
        Assert.Equal(35, Host.Coins);
    }

    [Fact]
    public void RemoteSettingsReachTheGameAndAFailedRequestKeepsTheDefaults()
    {
        Menu();
        Assert.Equal(1, PlayerPrefs.GetInt("LOADMAIN"));
        Assert.Equal(30f, AdmodADS.instance.timeCount);
        Assert.Equal(3, AdmodADS.instance.maxCountFall);
        Assert.Equal(2, AdmodADS.instance.maxCountWin);
        Assert.True(AdmodADS.instance.showBackMain);

        Host.Fresh();
        // Pointing the settings URL at a file that does not exist makes the request fail, so
        // LOADMAIN, timeCount and showBackMain keep their zero or false defaults.
        Scenes.settingsUrl = new System.Uri(Path.Combine(Path.GetTempPath(), "missing-settings.json")).AbsoluteUri;
        Host.Load("Main");
        Assert.Equal(0, PlayerPrefs.GetInt("LOADMAIN"));
        Assert.Equal(0f, AdmodADS.instance.timeCount);
        Assert.False(AdmodADS.instance.showBackMain);
        Assert.True(LoadAPIID.instance.isShowbtnADS);
    }

    [Fact]
    public void TimeStopPausesTheMenu()
    {
        var menu = Menu();
        // TimeStop(true) freezes time at scale 0, and TimeStop(false) restores it to 1.
        menu.TimeStop(true);
        Assert.Equal(0f, Time.timeScale);
        menu.TimeStop(false);
        Assert.Equal(1f, Time.timeScale);
    }
}

using UnityEngine;
using Xunit;

public class BuildTests
{
    [Fact]
    public void TrollManagerReusedByStoryLevelStartsTheChoosingPhase()
    {
        Host.Fresh();
        Host.Level("StoryLv21");
        Assert.Equal(Mod.story, Managerlv.instance.AdModStyle);
        Assert.True(Uimanager.instance.isChoose);
        Assert.Empty(FrameLoop.errors);
    }

    [Fact]
    public void NewBestComboReachesTheLeaderboard()
    {
        Host.Fresh();
        Host.Level("StoryLv33", 2f);
        Host.Pick("Player");
        Uimanager.instance.OnClickStart();
        Uimanager.instance.dieObject = Story14.instance.player;
        FrameLoop.Run(10f);
        Assert.Equal(1, PlayerPrefs.GetInt("MAX_COMBO_STORY"));
        Assert.Equal(1, Social.best["STR_BEST"]);
    }
}

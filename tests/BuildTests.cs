/*
 * Checks that story level 21, opened from a fresh menu, runs in story mode, starts in the choosing
 * phase and logs no errors.
 */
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
}

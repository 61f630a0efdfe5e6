/*
 * Each test resets the host, opens a level scene and advances the frame loop, then asserts on
 * scene state. The shared Play helper loads a scene and lets the round run, then reports whichever
 * result-panel child is active. Tests that need exact story states skip Play. They set the level's
 * check counter or object positions directly and step frames themselves. The static instances such
 * as Managerlv, Uimanager and the Story classes are read after each run, so every run must start
 * from Host.Fresh.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelScriptTests
{
    /// <summary>Opens the level from a fresh menu, picks as the example does, starts, and lets the
    /// round play to its result with the contacts the example delivers.</summary>
    static string Play(string scene, int script = 0)
    {
        Host.Fresh();
        Host.Level(scene, 0f);
        // The override lands after the level loads but before PickAndPlay, so the pick uses it; a
        // script of 0 or below keeps whatever Managerlv chose itself.
        if (script > 0) Managerlv.instance.script = script;
        Rounds.PickAndPlay(scene, _ => { });
        // Twelve seconds of frames is the budget for a round to reach its result; a slower round
        // reports "none".
        FrameLoop.Run(12f);
        var result = Uimanager.instance.panelResult.transform;
        // Child 0 is the win panel and child 1 the loss panel; child 0 is tested first, so if both
        // were active the result would read "win".
        return result.GetChild(0).gameObject.activeInHierarchy ? "win" : result.GetChild(1).gameObject.activeInHierarchy ? "loss" : "none";
    }

    [Fact]
    public void StoryLevelsPlayToTheirResult()
    {
        Assert.Equal("win", Play("StoryLv9"));
        // dieObject shows which character the level handed to the result UI, not just that it
        // ended.
        Assert.Same(Story9.instance.slayerIdie, Uimanager.instance.dieObject);
        Assert.Equal("win", Play("StoryLv33"));
        Assert.Same(Story14.instance.player, Uimanager.instance.dieObject);
    }

    [Fact]
    public void TrollLevelsPlayTheScriptThatManagerlvPicked()
    {
        Assert.Equal("win", Play("TrollLv1", 1));
        Assert.Equal("PlayerIdie", Uimanager.instance.dieObject.name);
        Assert.True(ManagerTroll1.isPlay);
        Assert.Equal("loss", Play("TrollLv3", 2));
        Assert.Equal("Victim0", Uimanager.instance.dieObject.name);
        // Script 2 of TrollLv3 is expected to leave the ball's drag at 2, a trace that this script
        // ran rather than another.
        Assert.Equal(2f, ManagerTroll3.instance.ball.GetComponent<Rigidbody2D>().drag);
    }

    [Fact]
    public void DominoLevelsReleaseTheCraneTuneTheBodiesAndEndOnTheBall()
    {
        Assert.Equal("win", Play("Level1"));
        Assert.Equal(true, Cranes.instance.GetComponent<Animator>().parameters["nha"]);
        Assert.Equal(1, Social.best["DM_BEST"]);
        Assert.Equal("win", Play("Level2"));
        // The wheel is found by its full hierarchy path, so renaming any parent breaks this
        // lookup.
        var wheel = GameObject.Find("maps/M7/WheelMain").GetComponent<Rigidbody2D>();
        Assert.Equal(0.7f, wheel.drag);
        Assert.Equal(0.6f, wheel.angularDrag);
        Assert.Equal(3f, wheel.mass);
    }

    [Fact]
    public void Story38RunsEachBlockOnceWhenTheNextTriggerComesDuringItsLastWait()
    {
        Host.Fresh();
        Host.Level("StoryLv38");
        var story = Story38.instance;
        foreach (var character in new[] { story.boy, story.girl, story.enamy }) character.CreateIcon();
        story.boy.amin.gameObject.AddComponent<EnamyIK>();
        var states = new List<int>();
        // Shadows the outer Play. It starts one story block from a given check value and steps 750
        // frames. After each frame it records check whenever it differs from the last recorded
        // value.
        void Play(int from, System.Func<IEnumerator> block)
        {
            states.Clear();
            story.check = from;
            story.StartCoroutine(block());
            for (int i = 0; i < 750; i++)
            {
                FrameLoop.Step();
                // LastOrDefault is 0 on an empty list, so the starting value (9 or 28) is always
                // recorded first.
                if (states.LastOrDefault() != story.check) states.Add(story.check);
            }
            // Equality with the sorted copy means check never went backwards. A block that ran
            // twice would drop check back, for example 9, 11, 13, 11, and that sequence fails.
            Assert.Equal(states.OrderBy(s => s), states);
        }
        // Everyone stands together, so the opponent reaches the girl (state 11) and the boy the
        // opponent (state 13) as soon as each is waited for.
        Play(9, story.DelayStart);
        Assert.Equal(14, states.Last());
        // The boy is already 3.3 units clear of the opponent (state 30) and past the girl (state 32).
        story.boy.transform.position = new Vector3(-5f, 0f, 0f);
        story.girl.transform.position = new Vector3(-10f, 0f, 0f);
        Play(28, story.DelayPlay);
        Assert.Equal(32, states.Last());
    }

    [Fact]
    public void Story45ShellThatArrivesDuringTheRecoilBlowsTheJeepUpOnce()
    {
        Host.Fresh();
        Host.Level("StoryLv45");
        var story = Story45.instance;
        // The barrel holds two shells and their flashes; the second shell is the crate that blows
        // the jeep up, and it already stands by the driver.
        var barrel = story.tank.transform.GetChild(0).GetChild(0);
        // Four blank children give the barrel indices 0 to 3, and child 1 is the shell that
        // carries the TNT.
        for (int i = 0; i < 4; i++) Scenes.Blank("Shell" + i, 0, barrel);
        var shell = barrel.GetChild(1).gameObject.AddComponent<TNT>();
        shell.Boom = FrameLoop.Prefab("Boom");
        shell.Boom.tag = "boom";
        // check is non-public, so reflection sets state 12 directly instead of replaying earlier
        // steps.
        typeof(Story45).GetField("check", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(story, 12);
        story.Play();
        FrameLoop.Run(8f);
        Assert.False(story.xe.activeInHierarchy);
        // Exactly one object tagged "boom" means the TNT exploded only once.
        Assert.Single(GameObject.FindGameObjectsWithTag("boom"));
    }

    [Fact]
    public void TrollLevel1BalanceSwingsAgainOnTheNextVisit()
    {
        Play("TrollLv1", 1);
        // Reloading the scene must reset the static isPlay flag, so the balance moves again within
        // half a second.
        Host.Load("TrollLv1");
        Assert.False(ManagerTroll1.isPlay);
        var balance = GameObject.Find("Balance").transform;
        var before = balance.eulerAngles;
        FrameLoop.Run(0.5f);
        Assert.NotEqual(before, balance.eulerAngles);
    }

    [Fact]
    public void Story2BoyHoldsTheGunInBothHands()
    {
        Host.Fresh();
        Host.Level("StoryLv2");
        var gun = Story2.instance.gun.transform;
        // The hand transforms are captured before OnPlay so that the later checks test identity,
        // not just position.
        var (right, left) = (gun.GetChild(1), gun.GetChild(2));
        Managerlv.instance.OnPlay();
        FrameLoop.Run(4f);
        var ik = Story2.instance.playerBoy.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>();
        Assert.Same(right, ik.rightHand);
        Assert.Same(left, ik.leftHand);
        Assert.Equal(ik.leftHand.position, ik.amin.ikPositions[AvatarIKGoal.LeftHand]);
    }

    [Fact]
    public void HardBallHitPlaysTheRockSound()
    {
        Host.Fresh();
        Host.Level("Level1");
        var ball = GameObject.Find("Ball");
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -3f);
        // The collision is sent by hand, with the ball already moving down at 3 units per second
        // against Victim0.
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Victim0")));
        Assert.True(SoundManager.instance.hitRock[0].isPlaying);
    }
}

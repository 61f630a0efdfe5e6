// The host's part during a round: the contacts that the physics engine would report and the
// animation events that the art would raise, delivered at the moment the scene would produce them.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Rounds drives a round from the choosing phase on, standing in for physics contacts and animation
/// events with SendMessage calls.
/// </summary>
public static class Rounds
{
    /// <summary>The character that the example's player picks in the level.</summary>
    public static string Pick(string level)
    {
        // The choice is keyed by level script, not by scene name. StoryLv33 maps to Story14 and so
        // picks "Player"; scripts not listed pick "Victim1".
        switch (Scenes.LevelScript(level).Name)
        {
            case "Story14": return "Player";
            case "Story9": return "SlayerIdie";
            case "ManagerTroll1": return "PlayerIdie";
            default: return "Victim1";
        }
    }

    /// <summary>Waits for the choosing phase, taps the character and Start, and plays the round.</summary>
    public static void PickAndPlay(string level, Action<string> say)
    {
        FrameLoop.Step();
        // It steps up to 1500 times until Uimanager.isChoose is set, then runs on once more before
        // the markers are read.
        for (int i = 0; i < 1500 && !Uimanager.instance.isChoose; i++) FrameLoop.Step();
        FrameLoop.Run(1f);
        // Unity's bool test drops markers that are null or destroyed.
        var markers = Uimanager.instance.lisUiChoose.Where(m => m).ToList();
        // When no marker targets the chosen name, the first marker is taken; First throws if no
        // marker is left.
        var pick = markers.FirstOrDefault(m => m.GetComponent<ChooseEnamy>().taget.name == Pick(level)) ?? markers.First();
        say("The player taps " + pick.GetComponent<ChooseEnamy>().taget.name);
        // This stands in for the mouse click on the marker.
        pick.SendMessage("OnMouseChoose");
        FrameLoop.Step();
        say("The player taps Start");
        Uimanager.instance.OnClickStart();
        Play(level, say);
    }

    /// <summary>
    /// For each level script, Play runs the loop up to the moment each contact would happen and
    /// then delivers it. Wait lengths and targets depend on the scenario. Scripts with no case
    /// here, such as Story9, get no contact from this method.
    /// </summary>
    public static void Play(string level, Action<string> say)
    {
        // For a StoryLv scene listed in trollStory the scenario is fixed, for example 4 for
        // StoryLv24; otherwise it is Managerlv's pick.
        int script = Scenes.Scenario(level);
        switch (Scenes.LevelScript(level).Name)
        {
            case "Story14":
                FrameLoop.Run(1.2f);
                var player = Story14.instance.player;
                Touch(GameObject.Find("Bullet(Clone)"), player, "the gunman's bullet reaches " + player.name, say);
                break;
            case "ManagerTroll3":
                FrameLoop.Run(1.5f);
                if (script == 4)
                {
                    say("Animation event: the kick reaches the ball");
                    ManagerTroll3.instance.OnKickBall();
                }
                Hit(ManagerTroll3.instance.ball, GameObject.Find("Victim0"), say);
                break;
            case "ManagerTroll1":
                // Scenario 3 waits much longer than the others before its contact.
                FrameLoop.Run(script == 3 ? 10f : 2.3f);
                var idle = GameObject.Find("PlayerIdie");
                if (script == 1 || script == 3)
                    Touch(idle, GameObject.Find("Bullet(Clone)"), "the bullet reaches PlayerIdie", say);
                else
                {
                    // Scenario 2 drops PlayerIdie into the pit. Any other scenario that is neither
                    // 1 nor 3 drops the shooter's object.
                    var fallen = script == 2 ? idle : ManagerTroll1.instance.playerShoot.gameObject;
                    Touch(fallen, GameObject.Find("DieCheck"), fallen.name + " falls into the pit", say);
                }
                break;
            case "ManagerTroll2":
                var nogun = GameObject.Find("PlayerNogun");
                var gunman = GetGun.instance.GetComponent<Enamy>().amin.gameObject;
                // Scenario 4 waits 7, scenario 2 waits 0.5 and the rest wait 2.5 before the single
                // branch below that matches.
                FrameLoop.Run(script == 4 ? 7f : script == 2 ? 0.5f : 2.5f);
                if (script == 1) Touch(nogun, GameObject.Find("DieCheck"), "PlayerNogun, its collider off, drops into the pit", say);
                if (script == 2) Touch(GameObject.Find("Bullet(Clone)"), nogun, "the bullet reaches PlayerNogun", say);
                if (script == 3)
                {
                    // The two events go in this order: the gun is taken before the strike.
                    Event(PlayerNogun.instance.amin.gameObject, "OnTakeGun", "PlayerNogun takes the gun", say);
                    Event(PlayerNogun.instance.amin.gameObject, "OnActtack", "PlayerNogun strikes", say);
                }
                if (script == 4)
                {
                    Event(gunman, "OnThrow", "PlayerGun lets go of its gun", say);
                    FrameLoop.Run(0.5f);
                    Touch(GameObject.Find("Gun2D(Clone)"), nogun, "the thrown gun reaches PlayerNogun", say);
                }
                break;
            case "ManagerTroll4":
                var troll4 = ManagerTroll4.instance;
                // ManagerTroll4.aminsit is the scene object "Sitter0", the first child that Blank
                // gives Sitter. Its parent is therefore the Sitter character.
                var sitter = troll4.aminsit.transform.parent.gameObject;
                if (script == 4 || script == 5)
                {
                    FrameLoop.Run(1.5f);
                    // The same ball touches the fire box twice, a second apart: once on the way up
                    // and once on the way down.
                    Touch(troll4.boxFireBall, troll4.ball, "the ball runs into the fire box, which throws it up", say);
                    FrameLoop.Run(1f);
                    Touch(troll4.boxFireBall, troll4.ball, "the ball falls back through the fire box onto the seesaw", say);
                    FrameLoop.Run(1f);
                    // Scenario 4 sends Ball2 into the sitter; scenario 5 sends it into the player.
                    Hit(troll4.ball2, script == 4 ? sitter : troll4.player.gameObject, say);
                }
                else
                {
                    // Scenario 3: the light, bouncy ball comes back off the heavy Ball2 once the push is over.
                    FrameLoop.Run(script == 3 ? 4.5f : 2f);
                    Hit(troll4.ball, script == 3 ? troll4.player.gameObject : sitter, say);
                }
                break;
            case "ManagerTroll5":
                var troll5 = ManagerTroll5.instance;
                var victim = GameObject.Find("Victim1");
                FrameLoop.Run(1.5f);
                // Scenarios 1 and 2 end with a single hit on Victim1.
                if (script <= 2)
                {
                    Hit(troll5.ball, victim, say);
                    break;
                }
                // Only scenario 4 gets the jump box contact first, and it also waits longer after
                // the Rotay hit.
                if (script == 4) Touch(troll5.boxCheckJump, troll5.ball, "the ball reaches the jump box before Victim1", say);
                Hit(troll5.ball, GameObject.Find("Rotay"), say);
                FrameLoop.Run(script == 4 ? 3f : 1f);
                // Scenario 5 throws the kicked ball through everything; the struck Rotay falls on Victim0.
                if (script == 5) Hit(GameObject.Find("Rotay"), GameObject.Find("Victim0"), say);
                else Hit(GameObject.Find("Kicked"), script == 3 ? victim : troll5.player.gameObject, say);
                break;
            case "ManagerTroll6":
                var troll6 = ManagerTroll6.instance;
                FrameLoop.Run(2f);
                // The array is indexed by scenario: 1 and 4 hit playerRight, 2 and 5 hit
                // playerLeft, and 3 hits the player. Slot 0 is never used, and a scenario above 5
                // throws IndexOutOfRangeException.
                Hit(troll6.ball, new[] { null, troll6.playerRight, troll6.playerLeft, troll6.player.gameObject, troll6.playerRight, troll6.playerLeft }[script], say);
                break;
            case "ManagerTroll7":
                var troll7 = ManagerTroll7.instance;
                FrameLoop.Run(1.5f);
                // Scenario 1 ends when the ball hits the Kicker. The other scenarios take the ball
                // through the kick box, then the Foot, then playerMain.
                if (script == 1)
                {
                    Hit(troll7.ball, GameObject.Find("Kicker"), say);
                    break;
                }
                Touch(troll7.keckcheck, troll7.ball, "the ball reaches the kick box", say);
                FrameLoop.Run(0.5f);
                Hit(troll7.ball, GameObject.Find("Foot"), say);
                FrameLoop.Run(2.5f);
                Hit(troll7.ball, troll7.playerMain, say);
                break;
            case "ManagerTroll8":
                var troll8 = ManagerTroll8.instance;
                // Scenario 5 fires nothing and only drives the car into playerGun. The other
                // scenarios take two bullets: the second hits playerMain in 1 and 4 and the car in
                // 2 and 3, and scenario 3 also drives the car into playerGun.
                FrameLoop.Run(script == 5 ? 1.5f : 1.2f);
                if (script != 5)
                {
                    Touch(GameObject.Find("Bullet(Clone)"), troll8.car, "the bullet hits the car", say);
                    FrameLoop.Run(2.2f);
                    var target = script == 1 || script == 4 ? troll8.playerMain : troll8.car;
                    Touch(GameObject.Find("Bullet(Clone)"), target, "the second bullet hits " + target.name, say);
                    FrameLoop.Run(1f);
                }
                if (script == 3 || script == 5) Hit(troll8.car, troll8.playerGun, say);
                break;
            case "ManagerTroll9":
                var troll9 = ManagerTroll9.instance;
                FrameLoop.Run(1.2f);
                // Scenario 2 fires below the rope holder and misses; the rope is let go a second later.
                if (script == 2) FrameLoop.Run(1.5f);
                else Touch(GameObject.Find("Bullet(Clone)"), script == 3 ? GameObject.Find("Rope") : troll9.playerRope, "the bullet hits " + (script == 3 ? "the rope" : "PlayerRope"), say);
                // Only scenarios 2 and 3 end with the ball: it hits playerGun in 2 and PlayerRope
                // in 3. The other scenarios stop after the bullet reaches playerRope.
                if (script == 2 || script == 3)
                {
                    FrameLoop.Run(0.5f);
                    Hit(troll9.ball, script == 2 ? troll9.playerGun : troll9.playerRope, say);
                }
                break;
            case "ManagerTroll10":
                var troll10 = ManagerTroll10.instance;
                // Scenarios 2 and 3: the ball rolls back once the push is over, and PlayerRun steps out of its way.
                FrameLoop.Run(script == 1 ? 2f : 6.5f);
                Hit(troll10.ball, script == 1 ? troll10.playerRun : troll10.playerMain, say);
                break;
            case "ManagerTroll11":
                var troll11 = ManagerTroll11.instance;
                // Scenario 2 waits 1.2, scenarios from 5 up wait 3, and the rest wait 2.5.
                FrameLoop.Run(script == 2 ? 1.2f : script >= 5 ? 3f : 2.5f);
                if (script == 2)
                {
                    Touch(GameObject.Find("Bullet(Clone)"), troll11.player, "the bullet reaches Player", say);
                    break;
                }
                var axe = GameObject.Find("Ax2D(Clone)");
                if (script == 3)
                {
                    Touch(GameObject.Find("Bullet(Clone)"), axe, "the bullet meets the axe", say);
                    FrameLoop.Run(0.5f);
                }
                // From scenario 5 up the ball strikes, otherwise the axe does. The target is
                // Player in scenario 3 and playerGun otherwise, so scenario 4 drives the axe into
                // playerGun.
                Hit(script >= 5 ? troll11.ball : axe, script == 3 ? troll11.player : troll11.playerGun, say);
                break;
            case "DominoLevelManager":
                FrameLoop.Run(2f);
                // Domino levels end with the one ball hitting Victim1.
                Hit(GameObject.Find("Ball"), GameObject.Find("Victim1"), say);
                break;
        }
    }

    /// <summary>
    /// The victim is told first, then the ball, each with a Collision2D built around the other
    /// object.
    /// </summary>
    static void Hit(GameObject ball, GameObject victim, Action<string> say)
    {
        say("Physics: " + ball.name + " hits " + victim.name);
        victim.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(victim));
    }

    /// <summary>Two colliders meet, one of them a trigger: each side is told.</summary>
    static void Touch(GameObject a, GameObject b, string what, Action<string> say)
    {
        say("Physics: " + what);
        // Each side receives the other's Collider2D through GetComponent. A placeholder carries
        // several 2D colliders, and it returns one of them.
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }

    /// <summary>
    /// The method is called by name on the animated object with no argument, as an animation event
    /// would call it.
    /// </summary>
    static void Event(GameObject animated, string method, string what, Action<string> say)
    {
        say("Animation event: " + what);
        animated.SendMessage(method);
    }
}

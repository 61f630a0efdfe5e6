// The host's part during a round: the contacts that the physics engine would report and the
// animation events that the art would raise, delivered at the moment the scene would produce them.
using System;
using System.Linq;
using UnityEngine;

public static class Rounds
{
    /// <summary>The character that the example's player picks in the level.</summary>
    public static string Pick(string level)
    {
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
        for (int i = 0; i < 1500 && !Uimanager.instance.isChoose; i++) FrameLoop.Step();
        FrameLoop.Run(1f);
        var markers = Uimanager.instance.lisUiChoose.Where(m => m).ToList();
        var pick = markers.FirstOrDefault(m => m.GetComponent<ChooseEnamy>().taget.name == Pick(level)) ?? markers.First();
        say("The player taps " + pick.GetComponent<ChooseEnamy>().taget.name);
        pick.SendMessage("OnMouseChoose");
        FrameLoop.Step();
        say("The player taps Start");
        Uimanager.instance.OnClickStart();
        Play(level, say);
    }

    public static void Play(string level, Action<string> say)
    {
        switch (Scenes.LevelScript(level).Name)
        {
            case "Story14":
                FrameLoop.Run(1.2f);
                var bullet = GameObject.Find("Bullet(Clone)");
                var player = Story14.instance.player;
                say("Physics: the gunman's bullet reaches " + player.name);
                bullet.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
                break;
            case "ManagerTroll3":
                FrameLoop.Run(1.5f);
                if (Managerlv.instance.script == 4)
                {
                    say("Animation event: the kick reaches the ball");
                    ManagerTroll3.instance.OnKickBall();
                }
                Hit(ManagerTroll3.instance.ball, GameObject.Find("Victim0"), say);
                break;
            case "ManagerTroll1":
                int script = Managerlv.instance.script;
                FrameLoop.Run(script == 3 ? 10f : 2.3f);
                var idle = GameObject.Find("PlayerIdie");
                if (script == 1 || script == 3)
                {
                    say("Physics: the bullet reaches PlayerIdie");
                    idle.SendMessage("OnTriggerEnter2D", GameObject.Find("Bullet(Clone)").GetComponent<Collider2D>());
                }
                else
                {
                    var fallen = script == 2 ? idle : ManagerTroll1.instance.playerShoot.gameObject;
                    say("Physics: " + fallen.name + " falls into the pit");
                    fallen.SendMessage("OnTriggerEnter2D", GameObject.Find("DieCheck").GetComponent<Collider2D>());
                }
                break;
            case "DominoLevelManager":
                FrameLoop.Run(2f);
                Hit(GameObject.Find("Ball"), GameObject.Find("Victim1"), say);
                break;
        }
    }

    static void Hit(GameObject ball, GameObject victim, Action<string> say)
    {
        say("Physics: the ball hits " + victim.name);
        victim.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(victim));
    }
}

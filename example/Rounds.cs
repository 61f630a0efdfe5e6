// The host's part during a round: the contacts that the physics engine would report and the
// animation events that the art would raise, delivered at the moment the scene would produce them.
using System;
using UnityEngine;

public static class Rounds
{
    /// <summary>The character that the example's player picks in the level.</summary>
    public static string Pick(string level) => "Player";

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
        }
    }
}

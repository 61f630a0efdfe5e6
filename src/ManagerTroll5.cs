/*
 * Launches the ball for troll level 5 and story level 28. Start registers the static instance and,
 * after 0.5 s in story mode, opens the story start. KichBan then gives the ball a Rigidbody2D and
 * sets its drag. It also sets the RotayBall flags that decide how the ball reacts to hitting a
 * "rotay" object, then has the player push it.
 */
using UnityEngine;

public class ManagerTroll5 : MonoBehaviour
{
    public static ManagerTroll5 instance;
    public Playerlv3 player;
    public GameObject ball;
    public GameObject boxCheckJump;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Invoke("DelayCall", 0.5f);
    }
    private void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    /// <summary>
    /// Scripts 2–5 add 0.5 drag. Scripts 3 and 4 set the kick that sends ballToKick to (-10, 10),
    /// and 4 also enables boxCheckJump. Script 5 sets the variant that makes ballToKick a trigger
    /// and launches it upward. Values outside 1–5 do nothing.
    /// </summary>
    public void KichBan(int kb)
    {
        switch (kb)
        {
            case 1:
                ball.AddComponent<Rigidbody2D>();
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<RotayBall>().isKickBall = true;

                player.OnPush(ball);
                break;
            case 4:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<RotayBall>().isKickBall = true;
                boxCheckJump.SetActive(true);
                player.OnPush(ball);
                break;
            case 5:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<RotayBall>().isKickBallDie = true;

                player.OnPush(ball);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}

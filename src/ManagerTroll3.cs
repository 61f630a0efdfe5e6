/*
 * Waits 0.5 s and starts the story when AdModStyle is 0. KichBan then picks a script. Scripts 1 to
 * 3 attach a Rigidbody2D of mass 3 to the ball and make the player push it. Script 4 makes the
 * player kick instead. When OnKickBall is called later, it attaches the body and fires the ball at
 * focore.
 */
using UnityEngine;

public class ManagerTroll3 : MonoBehaviour
{
    public GameObject ball;
    public static ManagerTroll3 instance;
    public Playerlv3 player;
    public GameObject boxOnScript3;
    public Vector2 focore;
    public GameObject txtWho;

    void Start()
    {
        instance = this;
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == 0)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void OffObject()
    {
        txtWho.SetActive(false);
    }
    public void KichBan(int kb)
    {
        if (ObjectShowInfor.instance)
            Destroy(ObjectShowInfor.instance.gameObject);
        switch (kb)
        {
            case 1:
                // The ball's physics body is added at call time. Scripts 1 to 3 differ only in
                // drag (the default, 2 and 1), and higher drag slows the pushed ball sooner.
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                ball.GetComponent<Rigidbody2D>().drag = 2;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                ball.GetComponent<Rigidbody2D>().drag = 1;
                // Only script 3 enables boxOnScript3, and it does so before the push starts.
                boxOnScript3.SetActive(true);
                player.OnPush(ball);
                break;
            case 4:
                // No body is added here. OnKickBall adds it with drag 0 when the kick lands,
                // giving the ball the full focore velocity.
                player.OnKick(ball);
                break;
        }
    }
    public void OnKickBall()
    {
        ball.AddComponent<Rigidbody2D>();
        ball.GetComponent<Rigidbody2D>().mass = 3;
        ball.GetComponent<Rigidbody2D>().drag = 0;
        ball.GetComponent<Rigidbody2D>().velocity = focore;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Prepares and launches the ball push for troll level 4 and for the story levels routed here.
 * Start registers the static instance and starts Delay, which after 0.2 s adjusts the ball and the
 * sitting figure using Managerlv's level and script. After 0.5 s, in story mode, Start also opens
 * the story start. Managerlv.OnPlay later calls KichBan with a script number. KichBan gives the
 * ball a Rigidbody2D, tunes the scene and has the player push the ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll4 : MonoBehaviour
{
    public Playerlv3 player;
    public GameObject ball;
    public GameObject ball2;
    public PhysicsMaterial2D mt2D;
    public GameObject boxChanBapbenh;
    public GameObject boxFireBall;
    public static ManagerTroll4 instance;
    public Animator aminsit;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(Delay());
        Invoke("DelayCall", 0.5f);
    }

    private void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }

    public IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.2f);

        // Level 35 skips the ball rotation. Script 2 turns the ball's first child by -100 degrees
        // and scripts 3–5 turn it by 35 degrees. Story level 27, whose script Managerlv fixes at
        // 4, therefore gets the 35-degree turn.
        if (Managerlv.instance.ValueLevel != 35)
        {
            if (Managerlv.instance.script == 2)
            {
                ball.transform.GetChild(0).transform.Rotate(0, 0, -100);
            }
            if (Managerlv.instance.script == 3 || Managerlv.instance.script == 4 || Managerlv.instance.script == 5)
            {
                ball.transform.GetChild(0).transform.Rotate(0, 0, 35);
            }
        }

        // On every level except 34, the figure switches to its sitting pose and turns 90 degrees
        // about Y, and its parent's capsule collider shrinks to 0.14 by 0.14. Scripts 4 and 5 also
        // flip the figure and shift the parent 1.3 units left.
        if (Managerlv.instance.ValueLevel != 34)
        {
            aminsit.enabled = true;
            aminsit.SetTrigger("sit");
            aminsit.transform.Rotate(0, 90, 0);
            aminsit.transform.parent.gameObject.GetComponent<CapsuleCollider2D>().offset = new Vector2(-0.047f, -0.42f);
            aminsit.transform.parent.gameObject.GetComponent<CapsuleCollider2D>().size = new Vector2(0.14f, 0.14f);
            if (Managerlv.instance.script == 5 || Managerlv.instance.script == 4)
            {
                aminsit.transform.Rotate(0, 180, 0);
                aminsit.transform.parent.Translate(-1.3f, 0, 0);
            }

        }

    }

    /// <summary>
    /// Each case adds a Rigidbody2D before pushing, so the ball only becomes physical once a script
    /// runs, and kb values outside 1–6 change nothing. Random troll picks for level 4 fall in 1–5,
    /// while 6 comes only from story levels 34 and 35.
    /// </summary>
    public void KichBan(int kb)
    {
        if (ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
        switch (kb)
        {
            case 1:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 20;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 1;
                ball2.GetComponent<Rigidbody2D>().mass = 100;
                // The bounciness is set on the material object itself, so any collider sharing
                // mt2D also bounces at 0.7. The 1-to-100 mass gap leaves ball far lighter than
                // ball2.
                mt2D.bounciness = 0.7f;
                ball.GetComponent<CircleCollider2D>().sharedMaterial = mt2D;
                boxChanBapbenh.SetActive(false);
                player.OnPush(ball);
                break;
            case 4:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                boxFireBall.SetActive(true);
                player.OnPush(ball);
                break;
            case 5:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;

                boxFireBall.SetActive(true);
                player.OnPush(ball);
                break;
            case 6:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;

                player.OnPush(ball);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}

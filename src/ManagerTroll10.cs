/*
 * Waits 0.5 s and, when AdModStyle is 0, starts the story. KichBan stores a script number and
 * starts a coroutine, Delay, that plays the matching timed sequence. Every script makes playerMain
 * push the ball and unfreezes its position after 4 s. Scripts 2 and 3 then turn playerRun aside to
 * run, turn it back, and stop it. Script 3 also makes playerRun jump and then tilts the triangle
 * step by step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll10 : MonoBehaviour
{
    public GameObject playerMain;
    public GameObject playerRun;
    public GameObject ball;
    public static ManagerTroll10 instance;
    public GameObject triangle;
    public int scrpt;
    void Start()
    {
        instance = this;
        // Deferring by 0.5 s lets other objects' Start methods run first, so their singletons
        // exist when Managerlv and Uimanager are read.
        Invoke("DelayCall", 0.5f);
    }
    public void KichBan(int kb)
    {
        // Delay reads scrpt, so it must be stored before the coroutine starts. Values other than 1
        // to 3 run no sequence.
        scrpt = kb;
        StartCoroutine(Delay());
        if (ObjectShowInfor.instance)
            Destroy(ObjectShowInfor.instance.gameObject);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == 0)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    IEnumerator Delay()
    {
        if (scrpt == 1)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            // Waiting 4 s matches OnPush, which clears isMainPlayer 4 s after the push.
            yield return new WaitForSeconds(4);
            // Assigning constraints replaces the whole set, so only rotation stays frozen and any
            // position freeze is removed.
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            
        }
        if (scrpt == 2)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            yield return new WaitForSeconds(1);
            playerRun.GetComponent<CapsuleCollider2D>().enabled = false;
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("run");
            // Each +90 yaw turn is undone by the -90 that follows, so playerRun ends facing its
            // starting direction.
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
            yield return new WaitForSeconds(1);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        }
        if(scrpt==3)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            // A zero-length wait still suspends the coroutine until a later frame.
            yield return new WaitForSeconds(0);
            playerRun.GetComponent<CapsuleCollider2D>().enabled = false;
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("run");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
            yield return new WaitForSeconds(0.6f);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.6f);
            // Ten steps of -1.5 degrees tilt the triangle 15 degrees clockwise in total. Each step
            // takes at least 0.01 s, and each waits for at least one frame.
            for (int i = 0; i < 10; i++)
            {
                triangle.transform.Rotate(0, 0, -1.5f);
                yield return new WaitForSeconds(0.01f);
            }
        }
    }

    void Update()
    {
        
    }
}

/*
 * Runs the rope scene for troll level 6 and story levels 29, 40 and 41. Start registers the
 * instance, puts the player into its drag animation and, in story mode, opens the story start
 * after 0.5 s. KichBan records the script and releases the rope through Rope.OnRope. Scripts 4 and
 * 5 first send a side character running, and Update watches for it to reach its drag point. After
 * a 0.1 s Invoke sets step, Update moves the chop object each frame to follow that character's
 * hand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll6 : MonoBehaviour
{
    public Playerlv3 player;
    public GameObject playerRight;
    public GameObject playerLeft;

    public static ManagerTroll6 instance;
    public GameObject ball;
    public Transform postDrag;
    public Transform postDragLeft;
    public Transform postHandDrag;
    public Transform postHandDragLeft;
    public GameObject chop;
    /// <summary>
    /// Update zeroes script once the runner reaches its mark, so the arrival block runs once. step
    /// is never reset, so chop keeps following the hand from then on.
    /// </summary>
    private int script;
    private int step = 0;
    /// <summary>
    /// Holds chop's X offset from the hand at the moment of arrival, so chop keeps that gap while
    /// the hand moves.
    /// </summary>
    private float distinct;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        player.amin.enabled = true;
        player.amin.SetBool("drag", true);
        Invoke("DelayCall", 0.5f);
    }
    private void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan(int kb)
    {

        script = kb;
        SoundManager.instance.whell.Play();
        switch (kb)
        {
            case 1:
                Rope.instance.OnRope();

                player.amin.SetBool("drag", false);
                ball.GetComponent<Rigidbody2D>().mass = 20f;
                ball.GetComponent<Rigidbody2D>().drag = 0;
                ball.GetComponent<Rigidbody2D>().angularDrag = 0f;
                break;
            case 2:
                Rope.instance.OnRope();

                player.amin.SetBool("drag", false);

                ball.GetComponent<Rigidbody2D>().mass = 20f;
                ball.GetComponent<Rigidbody2D>().drag = 0;
                ball.GetComponent<Rigidbody2D>().angularDrag = 0f;
                ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(-300, 0));
                break;
            case 3:

                Rope.instance.OnRope();

                player.amin.SetTrigger("fall");

                ball.GetComponent<Rigidbody2D>().mass = 20f;
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<Rigidbody2D>().angularDrag = 0.2f;
                // Assigning FreezeRotation replaces None, so the player ends with only rotation
                // frozen and can slide at the velocity set next.
                player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
                player.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
                break;
            case 4:
                StartCoroutine(DelayScript(4));
                break;
            case 5:
                StartCoroutine(DelayScript(5));
                break;
        }

    }
    /// <summary>
    /// The 0.8 s wait lets the runner move before the rope is released. Update already watches
    /// script from the moment KichBan sets it.
    /// </summary>
    IEnumerator DelayScript(int scrp)
    {
        if (scrp == 4)
        {
            playerRight.transform.Rotate(0, 90, 0);
            playerRight.GetComponent<Animator>().SetTrigger("run");
            yield return new WaitForSeconds(0.8f);

            Rope.instance.OnRope();

            player.amin.SetBool("drag", false);
        }
        if (scrp == 5) 
        {
            playerLeft.transform.Rotate(0, -90, 0);
            playerLeft.GetComponent<Animator>().SetTrigger("run");
            yield return new WaitForSeconds(0.8f);

            Rope.instance.OnRope();

            player.amin.SetBool("drag", false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (script == 4 && playerRight)
        {
            var pos = playerRight.transform.position;
            if (pos.x <= postDrag.transform.position.x)
            {
                playerRight.GetComponent<Animator>().SetTrigger("dragbject");
                script = 0;
                // Example: a hand at x 5 and chop at 3 give distinct 2. When the hand later sits
                // at 4, step 1 places chop at 4 - 2 - 0.1 = 1.9.
                distinct = postHandDrag.position.x - chop.transform.position.x;
                Invoke("DelayDrag", 0.1f);
            }
        }
        if (step == 1)
        {
            chop.transform.position = new Vector3(postHandDrag.transform.position.x - distinct - 0.1f, chop.transform.position.y, chop.transform.position.z);

        }

        if (script == 5)
        {
            var pos = playerLeft.transform.position;
            if (pos.x >= postDragLeft.transform.position.x)
            {
                playerLeft.GetComponent<Animator>().SetTrigger("dragbject");
                script = 0;
                // Mirrored for the left runner: chop at 2 and hand at -1 give distinct 3. A hand
                // at 0 later puts chop at 0 + 3 - 0.7 = 2.3.
                distinct = chop.transform.position.x - postHandDragLeft.position.x;
                Invoke("DelayLeft", 0.1f);
            }
        }

        if (step == 2)
        {
            chop.transform.position = new Vector3(postHandDragLeft.transform.position.x + distinct -0.7f, chop.transform.position.y, chop.transform.position.z);
        }
    }

    private void DelayDrag()
    {
        step = 1;
    }
    private void DelayLeft()
    {
        step = 2;
    }
}

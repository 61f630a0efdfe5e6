/*
 * Runs a cutscene as a state machine on check: while check is even, Update compares a character's
 * x with a door or marker, and when it is reached sets the next odd value and starts DelayStart,
 * whose branch for that value plays the beat. The order is girl to her door, boy to his, girl to
 * bcGirl, boy to bcBoy, then boyMain to the girl's door, and that last beat reports the story
 * start complete. Play is a separate timed finale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story12 : MonoBehaviour
{
    public static Story12 instance;
    public Playerlv3 girl;
    public Playerlv3 boy;
    public Playerlv3 boyMain;
    public Transform doorGirl;
    public Transform bcGirl;
    public Transform bcBoy;
    public Transform doorBoy;
    /// <summary>
    /// Update polls the even values 0 to 8; the odd values 1 to 9 pick a DelayStart branch.
    /// </summary>
    int check;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Branches 1, 3 and 5 move check to the next even value before their first wait, so Update
    /// stops restarting this coroutine and begins watching the next trigger while the beat still
    /// plays.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            girl.IsGirl(true);
            girl.OnWaking(true);
            yield return new WaitForSeconds(1f);
            boy.OnWaking(false);
        }
        if (check == 1)
        {
            check = 2;
            // The girl's animator is off for 0.3 s while the door swaps, which pauses her
            // animation.
            girl.amin.enabled = false;
            StartCoroutine(DoorOpen(doorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            girl.amin.enabled = true;
        }
        if (check == 3)
        {
            check = 4;
            boy.amin.enabled = false;
            StartCoroutine(DoorOpen(doorBoy.gameObject));
            yield return new WaitForSeconds(0.3f);
            boy.amin.enabled = true;
        }
        if (check == 5)
        {
            check = 6;
            girl.OnSitDown(false);
        }
        if (check == 7)
        {
            boy.OnSitDown(true);
            boyMain.OnWaking(false);
            yield return new WaitForSeconds(3f);
            boyMain.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            boyMain.OnWaking(true);
            // check stays 7 through the waits, so the check 8 poll on boyMain only starts once he
            // has woken.
            check = 8;
        }
        if (check == 9)
        {
            boyMain.amin.enabled = false;
            StartCoroutine(DoorOpen(doorGirl.gameObject));
            yield return new WaitForSeconds(.3f);
            boyMain.amin.enabled = true;
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetTrigger("idie");
            girl.amin.SetFloat("Blend", .75f);
            girl.CreateIcon();
            boyMain.CreateIcon();
            yield return new WaitForSeconds(.1f);
            girl.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            boyMain.icon.GetComponent<Icon>().Loadicon("cuoito");
            yield return new WaitForSeconds(1.5f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Shows child 1 in place of child 0 for one second, then restores them.
    /// </summary>
    IEnumerator DoorOpen(GameObject dor)
    {
        dor.transform.GetChild(0).gameObject.SetActive(false);
        dor.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        dor.transform.GetChild(0).gameObject.SetActive(true);
        dor.transform.GetChild(1).gameObject.SetActive(false);

    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// 0.6 s after the jump trigger the hit lands: boyMain gets force (-40, 5), all three capsule
    /// colliders go off, and the two pieces under child 0 of the girl's door each get a
    /// Rigidbody2D, which by default falls under gravity.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        girl.icon.GetComponent<Icon>().Loadicon("tucgian");
        girl.amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        girl.amin.SetFloat("Blend", 1f);
        girl.amin.SetTrigger("jump");
        yield return new WaitForSeconds(.6f);
        SoundManager.instance.hitFight.Play();
        boyMain.BackPlayerToPosAmin();
        boyMain.Ondie();
        boyMain.OnDieFocore2D(new Vector2(-40, 5));
        girl.GetComponent<CapsuleCollider2D>().enabled = false;
        boy.GetComponent<CapsuleCollider2D>().enabled = false;
        boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
        doorGirl.transform.GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody2D>();
        doorGirl.transform.GetChild(0).GetChild(1).gameObject.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(.1f);
        girl.amin.gameObject.transform.Translate(0, .1f, 0);
        yield return new WaitForSeconds(0.5f);
        girl.Turning(180);
    }
    void Update()
    {
        if (check == 0)
        {
            Vector3 pos = girl.amin.transform.position;
            // Fires once the girl's x is within 0.5 of the door; with the door at x 10 it fires
            // from 9.5 on.
            if (pos.x >= doorGirl.position.x - .5f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            Vector3 pos = boy.amin.transform.position;
            // Mirror test for the boy: fires when his x is at most 0.5 right of his door, or
            // anywhere left of it.
            if (pos.x <= doorBoy.position.x + .5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            Vector3 pos = girl.amin.transform.position;
            if (pos.x >= bcGirl.position.x - .2f)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            Vector3 pos = boy.amin.transform.position;
            if (pos.x <= bcBoy.position.x + .2f)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {

            Vector3 pos = boyMain.amin.transform.position;
            // After check becomes 9, no Update branch fires again.
            if (pos.x >= doorGirl.position.x - .3f)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }

    }
}

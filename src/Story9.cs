/*
 * Runs a three-character scene around a chair as a staged sequence, where Update compares each
 * character's x position with the chair and advances the stage counter check. Each transition sets
 * check before restarting DelayStat or DelayPlay, because both branch on its value. DelayStat
 * covers stages 0 to 7 and ends by reporting completion to Uimanager after saving slayerSit's pose
 * position. Play is expected once the stage is 7, which starts the kick sequence, and Update then
 * moves the stage to 9 for the final seating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story9 : MonoBehaviour
{
    public static Story9 instance;

    public GameObject slayerSit;
    public GameObject slayerWalk;
    public GameObject slayerIdie;
    public Transform chair;

    /// <summary>
    /// Stages 0 to 9; stages 3, 5 and 7 have no Update branch, so their coroutine steps finish
    /// before polling resumes.
    /// </summary>
    private int check;
    /// <summary>
    /// Saved at the end of stage 7 and written back before the kick, so the kick starts from the
    /// exact local position slayerSit had then.
    /// </summary>
    private Vector3 post;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartCoroutine(DelayStat());
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    /// <summary>
    /// Does nothing unless check is 7 or 9 when it starts; a Play call at any other stage is
    /// ignored.
    /// </summary>
    IEnumerator DelayPlay()
    {
        if (check == 7)
        {
            yield return new WaitForSeconds(1f);
            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -120, 0);
            slayerSit.GetComponent<Playerlv3>().amin.transform.localPosition = post;
            slayerSit.GetComponent<Playerlv3>().amin.SetFloat("Blend", .125f);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("kick");
            // The hit sound plays 0.6 seconds after the kick trigger, with collisions and the die
            // force applied on the same frame.
            yield return new WaitForSeconds(1f - .4f);
            SoundManager.instance.hit.Play();
            slayerIdie.GetComponent<Playerlv3>().BackPlayerToPosAmin();
            // Both colliders are turned off so that the pushed body can leave without striking
            // slayerSit.
            slayerIdie.GetComponent<CapsuleCollider2D>().enabled = false;
            slayerSit.GetComponent<CapsuleCollider2D>().enabled = false;
            slayerIdie.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(15, 22));
            slayerIdie.GetComponent<Playerlv3>().Ondie();
            yield return new WaitForSeconds(1);
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = true;
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            slayerIdie.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            // Stage 8 makes Update wait for slayerWalk to walk back past the chair.
            check = 8;
        }
        if (check == 9)
        {
            slayerWalk.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            slayerWalk.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        }
        yield break;
    }

    /// <summary>
    /// Called from Start for stage 0 and from Update for stages 2, 3, 5 and 7; the branch for stage
    /// 3 sets 4 and the one for 5 sets 6, which have no branches, so each call runs one stage.
    /// </summary>
    IEnumerator DelayStat()
    {

        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            Camera.main.orthographicSize = 5;
            slayerSit.GetComponent<Playerlv3>().CreateIcon();
            slayerWalk.GetComponent<Playerlv3>().CreateIcon();
            slayerIdie.GetComponent<Playerlv3>().CreateIcon();
            // The one-tenth-second wait comes after CreateIcon and before the first Loadicon call.
            yield return new WaitForSeconds(.1f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            slayerWalk.GetComponent<Playerlv3>().amin.SetFloat("Blend", .375f);
            slayerWalk.GetComponent<Playerlv3>().OnWaking(false);
            slayerIdie.GetComponent<Playerlv3>().OnWaking(true);
            check = 1;
        }

        // Stage 2 has no wait, and Update keeps polling slayerWalk in the meantime.
        if (check == 2)
        {
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -180, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetTrigger("idie");
        }
        if (check == 3)
        {
            // Disabling the animator freezes slayerWalk in its current pose until stage 5 turns it
            // back on.
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = false;
            yield return new WaitForSeconds(1.5f);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            yield return new WaitForSeconds(1);
            slayerSit.GetComponent<Playerlv3>().OnWaking(false);
            check = 4;
        }
        if (check == 5)
        {
            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("hello");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = true;
            // Re-enabled at 0.7 speed, so slayerWalk's animation plays at 70 percent of its normal
            // rate.
            slayerWalk.GetComponent<Playerlv3>().amin.speed = .7f;
            yield return new WaitForSeconds(1);
            slayerIdie.GetComponent<Playerlv3>().Run(true);
            check = 6;
        }
        if (check == 7)
        {
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            // slayerWalk freezes again here and stays frozen until the kick sequence in DelayPlay
            // enables it.
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = false;
            yield return new WaitForSeconds(1.5f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(1.5f);
            slayerIdie.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");
            yield return new WaitForSeconds(1.5f);
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 140, 0);

            slayerIdie.GetComponent<Playerlv3>().amin.SetFloat("Blend", .75f);
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
            slayerSit.GetComponent<Playerlv3>().amin.SetFloat("Blend", .28f);
            yield return new WaitForSeconds(1);
            // This is the last step of the start story; check stays 7 so that Play can run the
            // kick branch.
            post = slayerSit.GetComponent<Playerlv3>().amin.transform.localPosition;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield break;
    }

    void Update()
    {
        if (check == 1)
        {
            Vector3 temp = slayerIdie.GetComponent<Playerlv3>().amin.transform.position;
            // Fires 2.7 units left of the chair; with the chair at x 5 it fires once slayerIdie's
            // x is 2.3 or more.
            if (temp.x >= chair.position.x - 2.7f)
            {
                check = 2;
                StartCoroutine(DelayStat());
            }

        }
        if (check == 2)
        {
            Vector3 temp = slayerWalk.GetComponent<Playerlv3>().amin.transform.position;
            // Mirrored on the right: 2.2 units past the chair, and approached from the right side.
            if (temp.x <= chair.position.x + 2.2f)
            {
                check = 3;
                StartCoroutine(DelayStat());
            }
        }
        if (check == 4)
        {
            Vector3 temp = slayerSit.GetComponent<Playerlv3>().amin.transform.position;
            if (temp.x <= chair.position.x - 1.4f)
            {
                check = 5;
                StartCoroutine(DelayStat());
            }
        }
        if (check == 6)
        {
            Vector3 temp = slayerIdie.GetComponent<Playerlv3>().amin.transform.position;

            if (temp.x >= chair.position.x)
            {
                check = 7;
                StartCoroutine(DelayStat());
            }

        }
        // Moves to stage 9 and runs DelayPlay, not DelayStat, because the final seating step is in
        // DelayPlay's stage 9 branch.
        if (check == 8)
        {
            Vector3 temp = slayerWalk.GetComponent<Playerlv3>().amin.transform.position;
            if (temp.x <= chair.position.x)
            {
                check = 9;
                StartCoroutine(DelayPlay());
            }
        }
    }
}

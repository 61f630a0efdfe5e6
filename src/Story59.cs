/*
 * Scripts a fight cutscene in which black and blue Playerlv3 fighters run at each other and knock
 * one another down in turn. The check field is a stage counter shared by Update and the two
 * coroutines. Update compares the x positions of the fighters' animator children and, on crossing
 * a gap, moves check to the next odd stage and restarts DelayStart or DelayPlay. Each coroutine
 * only runs the block whose stage matches. Most blocks end by setting the next even stage for
 * Update to watch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story59 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so other scripts can only use it after this object has started.
    /// </summary>
    public static Story59 instance;
    /// <summary>
    /// Stage counter from 0 to 7. Even values wait in Update and odd values run a clash in a
    /// coroutine.
    /// </summary>
    private int check;
    public Material mt;
    public Playerlv3 playerBlack, playerBlack1, playerBlue, playerBlue1, playerBlue2;
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // The first call, from Start, sets the fighters to growing sizes, sets each one running,
        // and gives the blue side the material mt.
        if (check == 0)
        {
            playerBlack.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            playerBlue1.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            playerBlack1.transform.localScale = new Vector3(2, 2, 2);
            playerBlue2.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
        }
        if (check == 1)
        {
            playerBlack.amin.SetFloat("Blend", 0.5f);
            playerBlack.amin.SetTrigger("kick");
            // The wait lets the kick animation reach its hit before the sound and knockback play.
            yield return new WaitForSeconds(0.7f);

            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(3, 3, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack.amin.SetFloat("Blend", 1f);
            playerBlue1.Run(false);
            // Hands control back to Update, which waits for playerBlack to come within 2 units of
            // playerBlue1.
            check = 2;
        }
        if (check == 3)
        {
            playerBlue1.amin.SetFloat("Blend", 0.125f);
            playerBlue1.Turning(0);
            playerBlue1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);

            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-4, 4, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlue1.amin.SetFloat("Blend", 1f);
            playerBlack1.Run(true);
            check = 4;
        }
        if (check == 5)
        {
            playerBlack1.amin.SetFloat("Blend", 0.25f);
            playerBlack1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);

            SoundManager.instance.hitFight.Play();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack1.amin.SetFloat("Blend", 1f);
            yield return new WaitForSeconds(1f);
            playerBlue2.Run(false);
            yield return new WaitForSeconds(1f);
            // Freezes both remaining fighters and leaves check at 5, so that the next Play call
            // can resume them through DelayPlay.
            playerBlack1.amin.enabled = false;
            playerBlue2.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Reached after Play, which runs once stage 5 has finished. This block re-enables the
        // animators and moves to stage 6 so Update can watch the last gap.
        if (check == 5)
        {
            yield return new WaitForSeconds(1f);
            playerBlack1.amin.enabled = true;
            playerBlue2.amin.enabled = true;
            check = 6;
        }
        if (check == 7)
        {
            playerBlue2.amin.SetFloat("Blend", 0.25f);
            playerBlue2.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);

            SoundManager.instance.hitFight.Play();
            playerBlack1.Ondie();
            playerBlack1.OnDieFocore3D(new Vector3(-5, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlue2.amin.SetFloat("Blend", 1f);
            yield return new WaitForSeconds(1f);
            playerBlue2.amin.SetFloat("Blend", 0f);
            yield return new WaitForSeconds(1f);
            // The last clash sets no further stage, so Update stays idle at 7 from here on.
            playerBlue2.OnWaking(false);
        }
        yield return new WaitForSeconds(0);
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 0)
        {
            // For example, with playerBlue's child at x = 10, stage 1 starts once playerBlack's
            // child passes x = 5.
            if (playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue.amin.transform.GetChild(0).transform.position.x - 5)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 2)
        {
            if(playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 2)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            if (playerBlack1.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 3)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        // Unlike the earlier gaps, this one restarts DelayPlay, because the final kick belongs to
        // the part after Play.
        if (check == 6)
        {
            if (playerBlack1.amin.transform.GetChild(0).transform.position.x > playerBlue2.amin.transform.GetChild(0).transform.position.x - 4)
            {
                check = 7;
                StartCoroutine(DelayPlay());
            }
        }
    }
}

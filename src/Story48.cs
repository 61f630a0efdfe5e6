/*
 * Plays a two-fighter scene using the integer check as a stage counter. Start launches DelayPlay,
 * which arms both fighters with swords and sends them walking. Update restarts DelayPlay whenever
 * a fighter reaches its marker. Each arrival turns the fighters and pulses the animator's check
 * parameter; in stage 2 it also cuts the first rope pair with a sound and effects. Stage 4 freezes
 * both and notifies Uimanager, after which Play runs PlayDelay to cut the second rope pair and
 * knock playerRight down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Story48 : MonoBehaviour
{
    public static Story48 instance;
    public Playerlv3 playerLeft;
    public Playerlv3 playerRight;

    public Transform dayLeft1;
    public Transform dayRight1;

    public Rope left1;
    public Rope left2;
    public Rope right1;
    public Rope right2;

    /// <summary>
    /// Update acts in stages 1 and 3 and DelayPlay in 0, 2 and 4. Each Update match sets the next
    /// stage before starting DelayPlay, so each block runs once.
    /// </summary>
    int check;

    public GameObject sword;
    public GameObject sword1;

    public GameObject effct;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayPlay());
    }

    IEnumerator DelayPlay()
    {
        if(check == 0)
        {
            // The swords follow the right-hand bones from here on. GetBoneTransform finds those
            // bones only on animators with a humanoid avatar.
            sword.transform.SetParent(playerLeft.amin.GetBoneTransform(HumanBodyBones.RightHand).transform);
            sword1.transform.SetParent(playerRight.amin.GetBoneTransform(HumanBodyBones.RightHand).transform);
            yield return new WaitForSeconds(1f);
            playerLeft.amin.Play("walking17");
            playerRight.amin.Play("walking17");
            playerLeft.Turning(90);
            playerRight.Turning(-90);
            check = 1;
        }
        if(check == 2)
        {
            playerLeft.Turning(0f);
            playerRight.Turning(180);
            // The animator's check parameter is held at 1 for only 0.1 s and then reset to 0,
            // giving a short pulse.
            playerLeft.amin.SetInteger("check", 1);
            playerRight.amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.1f);
            playerLeft.amin.SetInteger("check", 0);
            playerRight.amin.SetInteger("check", 0);
            yield return new WaitForSeconds(1.2f);
            SoundManager.instance.woodHit.Play();
            left1.OnRope();
            right1.OnRope();
            // Effects spawn at the first segment of each cut rope, using this object's rotation.
            Instantiate(effct, left1.ropeSwing[0].gameObject.transform.position, transform.rotation);
            Instantiate(effct, right1.ropeSwing[0].gameObject.transform.position, transform.rotation);
            // Freezing the animators holds the fighters' pose. playerRight resumes 2.5 s later and
            // playerLeft 1.9 s after that, each with the same heading as in stage 0.
            playerLeft.amin.enabled = false;
            playerRight.amin.enabled = false;
            yield return new WaitForSeconds(2.5f);
            playerRight.amin.enabled = true;
            playerRight.amin.Play("walking17");
            playerRight.Turning(-90f);
            yield return new WaitForSeconds(1.9f);
            playerLeft.amin.enabled = true;
            playerLeft.amin.Play("walking17");
            playerLeft.Turning(90);
            check = 3;
        }
        if (check == 4)
        {
            // Stage 4 repeats the turn and pulse, then after 0.6 s freezes both and tells
            // Uimanager the opening is complete.
            playerLeft.Turning(0f);
            playerRight.Turning(180);
            playerLeft.amin.SetInteger("check", 1);
            playerRight.amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.1f);
            playerLeft.amin.SetInteger("check", 0);
            playerRight.amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.6f);
            playerLeft.amin.enabled = false;
            playerRight.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }


    public void Play()
    {
        StartCoroutine(PlayDelay());
    }
    public IEnumerator PlayDelay()
    {
        // PlayDelay ignores check. It unfreezes both fighters after 1 s and cuts the second rope
        // pair 0.5 s later. It then resets playerRight and freezes both again. After 2 s,
        // playerRight gets a zero force through OnDieFocore3D, and playerLeft walks on.
        yield return new WaitForSeconds(1f);
        playerRight.amin.enabled = true;
        playerLeft.amin.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.woodHit.Play();
        left2.OnRope();
        right2.OnRope();
        Instantiate(effct, left2.ropeSwing[0].gameObject.transform.position, transform.rotation);
        Instantiate(effct, right2.ropeSwing[0].gameObject.transform.position, transform.rotation);

        playerRight.BackPlayerToPosAmin();
        playerLeft.amin.enabled = false;
        playerRight.amin.enabled = false;
        yield return new WaitForSeconds(2);
        playerRight.OnDieFocore3D(new Vector3(0,0,0));
        yield return new WaitForSeconds(1);
        playerLeft.amin.enabled = true;
        playerLeft.Turning(90);
        playerLeft.amin.Play("walking17");
    }

    // Update is called once per frame
    void Update()
    {
        if(check == 1)
        {
            //player run to end
            Vector3 pos = playerLeft.amin.gameObject.transform.position;
            // playerLeft approaches from lower x: with dayLeft1 at x = 10, the stage advances once
            // playerLeft passes 8.4.
            if(pos.x > dayLeft1.transform.position.x - 1.6f)
            {
                check = 2;
                StartCoroutine(DelayPlay());
            }
        }
        if(check == 3)
        {
            //player run to end
            Vector3 pos = playerRight.amin.gameObject.transform.position;
            // Only playerRight is tested here, from the higher-x side: with dayRight1 at x = -10,
            // the stage advances once it drops below -8.4.
            if (pos.x < dayRight1.transform.position.x + 1.6f)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }
        }
    }
}

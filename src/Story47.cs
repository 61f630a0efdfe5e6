/*
 * Plays a scripted chain of fights as a state machine on the integer check. Update watches the
 * horizontal gap between the current pair of fighters, and when one gets close enough it moves
 * check on and starts a coroutine. That coroutine plays the kick and the victim's death, then
 * starts the next fighter. DelayStart covers stages 0 to 5, after which the animators freeze and
 * Uimanager is notified. Play, called from outside, resumes with DelayPlay for the last clash with
 * playerBlack2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Story47 : MonoBehaviour
{
    public static Story47 instance;
    /// <summary>
    /// Stage counter from 0 to 8. Update tests distances only in stages 0, 2, 4, 6 and 7, and each
    /// match sets the next stage before starting the coroutine, so each stage's action runs once.
    /// </summary>
    int check;

    /// <summary>
    /// Material given to the three blue fighters in stage 0.
    /// </summary>
    public Material mt;
    public Playerlv3 playerBlack;
    public Playerlv3 playerBlack1;
    public Playerlv3 playerBlack2;
    public Playerlv3 playerBlue;
    public Playerlv3 playerBlue1;
    public Playerlv3 playerBlue2;

    /// <summary>
    /// Marker whose x position, once it passes playerBlue2's, moves stage 6 to 7.
    /// </summary>
    public Transform stopCheck;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        // Stage 0 runs once from Start: it sizes the fighters, starts playerBlack and playerBlue
        // with Run, and recolors the blue fighters with mt.
        if(check == 0)
        {
            playerBlack.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            playerBlue1.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            playerBlack1.transform.localScale = new Vector3(2f,2f,2f);
            playerBlack2.transform.localScale = new Vector3(5, 5, 5);
            playerBlue2.transform.localScale = new Vector3(2.8f, 2.8f, 2.8f);

            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
        }

        if (check == 1)
        {
            // Stage 1: the hit sound and playerBlue's death come 0.7 s after playerBlack's kick
            // trigger. Blend then returns to 1 and playerBlue1 starts, and check 2 hands control
            // back to Update.
            playerBlack.amin.SetFloat("Blend", 0.5f);
            playerBlack.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);
            //bat am thanh
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(3, 3, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack.amin.SetFloat("Blend", 1f);
            playerBlue1.Run(false);
            check = 2;
        }
        if (check == 3)
        {
            // Stage 3 swaps roles: playerBlue1 kicks playerBlack, whose death force (-4, 4, 0)
            // points toward negative x, and playerBlack1 takes over the run.
            playerBlue1.amin.SetFloat("Blend", 0.125f);
            playerBlue1.Turning(0f);
            playerBlue1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);
            //bat am thanh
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
            // Stage 5 ends the opening. After playerBlue1 falls, playerBlue2 wakes and an icon is
            // created on playerBlack1, then filled after a 0.02 s wait. Both remaining animators
            // are then disabled, and check stays 5 until Play.
            playerBlack1.amin.SetFloat("Blend", 0.25f);
            playerBlack1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            //bat am thanh
            SoundManager.instance.hitFight.Play();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack1.amin.SetFloat("Blend", 1f);
            yield return new WaitForSeconds(1f);
            playerBlue2.OnWaking(false);
            yield return new WaitForSeconds(1.8f);
            playerBlack1.CreateIcon();
            yield return new WaitForSeconds(0.02f);
            playerBlack1.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1f);
            playerBlack1.amin.SetFloat("Blend", 0f);
            playerBlack1.Run(false);
            yield return new WaitForSeconds(0.6f);
            playerBlack1.icon.GetComponent<Icon>().MakeText("Help ...");
            playerBlack1.amin.enabled = false;
            playerBlue2.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    public void Play()
    {
        // Runs whichever DelayPlay stage matches check. From stage 5 it re-enables the frozen
        // animators after 1 s and moves to stage 6.
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if(check == 5)
        {
            yield return new WaitForSeconds(1f);
            playerBlack1.amin.enabled = true;
            playerBlue2.amin.enabled = true;
            check = 6;
        }
        if(check == 7)
        {
            //player blue2 run blend -> 1
            playerBlue2.amin.SetFloat("Blend", 1f);
            // Stage 7: playerBlue2 gets Blend 1 and the idie trigger while playerBlack2 wakes.
            // Update then waits for playerBlack2 to come within 5 units.
            playerBlue2.amin.SetTrigger("idie");
            playerBlack2.OnWaking(true);
        }
        if (check == 8)
        {
            // Stage 8 is the last. Half a second after the kick, the camera shakes through a
            // coroutine run on CameraManager itself, and playerBlue2 dies with its effect shown.
            // No later stage exists, so Update stops acting.
            playerBlack2.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            //bat am thanh
            SoundManager.instance.hitFight.Play();
            playerBlue2.Ondie();
            playerBlue2.ShowDP3D();
            //hieu ung chet
            playerBlue2.OnDieFocore3D(new Vector3(5, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack2.OnWaking(true);

        }
        yield return new WaitForSeconds(0);
    }
    
    // Update is called once per frame
    void Update()
    {
        // Each test uses the world position of the first child of a fighter's animator object.
        // With playerBlue's child at x = 10, stage 0 fires once playerBlack's child passes x = 5.
        if(check == 0)
        {
            Vector3 posBlack = playerBlack.amin.transform.GetChild(0).transform.position;
            if(posBlack.x > playerBlue.amin.transform.GetChild(0).transform.position.x - 5)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 2)
        {
            Vector3 posBlack = playerBlack.amin.transform.GetChild(0).transform.position;
            // Margins differ per pair: 2 units here, 3 in stage 4 and 5 in stages 0 and 7.
            if (posBlack.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 2)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            Vector3 posBlack = playerBlack1.amin.transform.GetChild(0).transform.position;
            if (posBlack.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 3)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            Vector3 posBlack = stopCheck.position;
            // Here the moving point is stopCheck, not a fighter, and there is no margin, so it
            // fires as soon as its x exceeds playerBlue2's.
            if(posBlack.x > playerBlue2.amin.transform.GetChild(0).transform.position.x)
            {
                check = 7;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 7)
        {
            Vector3 posBlack = playerBlack2.amin.transform.GetChild(0).transform.position;
            if (posBlack.x > playerBlue2.amin.transform.GetChild(0).transform.position.x - 5)
            {
                check = 8;
                StartCoroutine(DelayPlay());
            }
        }
    }
}

/*
 * Plays a scripted seating scene as a chain of numbered stages held in check, where Update polls
 * characters' x positions against two checkpoint transforms and DelayStat runs the animation for
 * the stage just reached. Update always sets check before it restarts DelayStat, because DelayStat
 * picks its branch from check alone. Some branches set the next stage when they finish, so Update
 * only resumes polling after them. The last stage restores normal time and reports completion to
 * Uimanager. Play then runs a separate coroutine that seats the main figure on the first child of
 * xeUi and drives that child left in FixedUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story8 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever Story8 woke last.
    /// </summary>
    public static Story8 instance;
    public GameObject playerMain;
    public GameObject girld1;
    public GameObject boyd1;

    public GameObject girld2;
    public GameObject boyd2;
    /// <summary>
    /// Both effects are switched on during the seating stages and switched off again at the end of
    /// DelayPlay.
    /// </summary>
    public GameObject loveEffct1;
    public GameObject loveEffct2;
    public GameObject xeUi;

    /// <summary>
    /// Only the x positions of these two transforms are read: the first for stages 2 to 4, the
    /// second for stages 5 to 8.
    /// </summary>
    public Transform chekShiDowGhe1;
    public Transform chekShiDowGhe2;


    /// <summary>
    /// Stage counter from 0 to 8; Update polls on odd-numbered and zero-based waiting stages (1, 2,
    /// 3, 5, 7), while stages 4 and 6 have no Update branch, so their coroutine steps run
    /// undisturbed.
    /// </summary>
    private int check;

    /// <summary>
    /// Set once in DelayPlay and never cleared, so FixedUpdate keeps driving the body from then on.
    /// </summary>
    private bool runXe;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartCoroutine(DelayStat());
    }

    /// <summary>
    /// Each call runs at most the branches matching check at that moment; the branch for stage 4
    /// sets 5 and the one for 6 sets 7, and neither 5 nor 7 has a branch here, so only one stage's
    /// branch runs per call.
    /// </summary>
    IEnumerator DelayStat()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(.1f);
            // WaitForSeconds and Time.deltaTime both follow timeScale, so the waits below and the
            // camera pan run 1.5 times faster in real time until stage 8 sets it back to 1.
            Time.timeScale = 1.5f;
            Uimanager.instance.isChoose = false;
            playerMain.GetComponent<Playerlv3>().CreateIcon();
            // The camera starts 25 units right so that Update can pan it back to x 0 during stage
            // 1.
            CameraManager.instance.transform.Translate(25, 0, 0);
            girld1.SetActive(false);
            boyd1.SetActive(false);
            girld2.SetActive(false);
            boyd2.SetActive(false);
            girld1.GetComponent<Playerlv3>().IsGirl(true);
            girld2.GetComponent<Playerlv3>().IsGirl(true);

            yield return new WaitForSeconds(.2f);
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
            playerMain.GetComponent<Playerlv3>().OnWaking(false);
            yield return new WaitForSeconds(4f);
            // Only after this does the camera pan in Update start.
            check = 1;
        }

        // The main figure sits, turned 180 degrees and lowered 0.1, then the first pair appears
        // and starts walking.
        if (check == 3)
        {
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            girld1.SetActive(true);
            boyd1.SetActive(true);
            girld1.GetComponent<Playerlv3>().OnWaking(false);
            boyd1.GetComponent<Playerlv3>().OnWaking(false);
        }

        if (check == 4)
        {
            boyd1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            boyd1.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            boyd1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            girld1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            girld1.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            // The girl is shifted 0.4 left here, mirrored by the 0.4 shift right for the second
            // pair in stage 8.
            girld1.GetComponent<Playerlv3>().amin.transform.Translate(-0.4f, -0.1f, 0);
            yield return new WaitForSeconds(1f);
            girld1.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, -11);
            boyd1.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, 8);
            loveEffct1.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2);
            // Raising by 0.1 cancels the 0.1 drop applied when the main figure sat in stage 3,
            // before it walks on.
            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, 0.1f, 0);
            playerMain.GetComponent<Playerlv3>().OnWaking(false);

            // Stage 5 starts polling for the second checkpoint while this coroutine is still
            // waiting to load the last icon.
            check = 5;
            yield return new WaitForSeconds(2);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
        }

        // Same seating steps as stage 3, but the second pair is started with OnWaking(true)
        // instead of false.
        if (check == 6)
        {
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("fa");
            girld2.SetActive(true);
            boyd2.SetActive(true);
            girld2.GetComponent<Playerlv3>().OnWaking(true);
            boyd2.GetComponent<Playerlv3>().OnWaking(true);
            check = 7;
        }
        // Tilts here use the opposite signs of stage 4 (11 and -8 against -11 and 8) for the
        // mirrored pair.
        if (check == 8)
        {
            boyd2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            boyd2.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            boyd2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            girld2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            girld2.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            girld2.GetComponent<Playerlv3>().amin.transform.Translate(0.4f, -0.1f, 0);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
            girld2.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, 11);
            boyd2.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, -8);
            loveEffct2.SetActive(true);
            yield return new WaitForSeconds(2);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
            yield return new WaitForSeconds(2);
            // Restoring timeScale before reporting completion keeps later scenes at normal speed.
            Time.timeScale = 1f;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield break;
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    /// <summary>
    /// Runs on its own timer and does not read or change check.
    /// </summary>
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        playerMain.GetComponent<Playerlv3>().Run(true);
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        yield return new WaitForSeconds(5f);
        // Parenting the animated model to xeUi's first child makes it move with that child once
        // FixedUpdate drives it.
        playerMain.GetComponent<Playerlv3>().amin.transform.SetParent(xeUi.transform.GetChild(0));
        playerMain.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(1, -0.4f, 1);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", .25f);
        playerMain.GetComponent<Playerlv3>().OnSitDown(false);
        yield return new WaitForSeconds(.5f);
        // Each of the four extra figures gets the same reset followed by a 0.1 drop.
        boyd2.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        boyd2.GetComponent<Playerlv3>().amin.transform.Translate(0f, -0.1f, 0f);
        girld2.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        girld2.GetComponent<Playerlv3>().amin.transform.Translate(0f, -0.1f, 0f);

        boyd1.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        boyd1.GetComponent<Playerlv3>().amin.transform.Translate(0f, -0.1f, 0f);
        girld1.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        girld1.GetComponent<Playerlv3>().amin.transform.Translate(0f, -0.1f, 0f);
        runXe = true;
        yield return new WaitForSeconds(1);
        SoundManager.instance.OnCar();
        yield return new WaitForSeconds(5);
        // Ends the scene by clearing both love effects 6 seconds after runXe starts.
        loveEffct1.SetActive(false);
        loveEffct2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Pans left at 30 units per scaled second; for a camera at x 25 that is about 0.83 scaled
        // seconds, roughly 0.56 real seconds at timeScale 1.5.
        if (check == 1)
        {
            CameraManager.instance.transform.Translate(-30 * Time.deltaTime, 0, 0);
            Vector3 temp = CameraManager.instance.transform.position;
            if (temp.x <= 0)
            {
                check = 2;
                // Snaps to an exact position, because the last frame's step usually overshoots
                // below 0.
                CameraManager.instance.transform.position = new Vector3(0, -2.18f, 0);
            }
        }
        if (check == 2)
        {
            Vector3 temp = playerMain.GetComponent<Playerlv3>().amin.transform.position;
            if (temp.x <= chekShiDowGhe1.position.x)
            {
                check = 3;
                // The stage 3 check below runs in this same frame because the ifs are not
                // exclusive.
                StartCoroutine(DelayStat());
            }
        }
        if (check == 3)
        {
            Vector3 temp = boyd1.GetComponent<Playerlv3>().amin.transform.position;
            // Triggers 0.9 units right of the first checkpoint; with the checkpoint at x 2 the boy
            // sits once his x reaches 2.9 or less.
            if (temp.x <= chekShiDowGhe1.position.x + .9f)
            {
                check = 4;
                StartCoroutine(DelayStat());
            }
        }
        if (check == 5)
        {
            Vector3 temp = playerMain.GetComponent<Playerlv3>().amin.transform.position;
            if (temp.x <= chekShiDowGhe2.position.x)
            {
                check = 6;
                StartCoroutine(DelayStat());
            }
        }
        if (check == 7)
        {
            Vector3 temp = boyd2.GetComponent<Playerlv3>().amin.transform.position;
            // Uses >= and a point 0.9 left of the checkpoint, because this pair approaches from
            // the left, the opposite side from the first pair.
            if (temp.x >= chekShiDowGhe2.position.x - .9f)
            {
                check = 8;
                StartCoroutine(DelayStat());
            }
        }

    }
    /// <summary>
    /// Keeps the vertical velocity so gravity still acts, and rewrites the horizontal part to -5 on
    /// every physics step, so other horizontal forces have no lasting effect.
    /// </summary>
    void FixedUpdate()
    {
        if (runXe)
        {
            xeUi.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-5, xeUi.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity.y);
        }
    }
}

/*
 * Plays a scripted fight scene between a blue team and a black team of Playerlv3 characters, plus
 * two carried objects, coBlack and coBlue. An integer stage, check, goes from 0 up to 19. Update
 * polls character and camera positions against the target transforms, and when a threshold is
 * crossed it bumps the stage and restarts DelayStart or DelayPlay, whose branch for that stage
 * runs the timed animation. Four smaller counters run side fights in parallel, and three of them
 * launch DelayStart2, DelayStart3 or DelayStart4. DelayStart4 hands control back to the main stage
 * by setting check to 14, and the scene ends with Uimanager.instance.OnOnCompleteStartStory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story37 : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake; it holds whichever Story37 woke last.
    /// </summary>
    public static Story37 instance;
    /// <summary>
    /// X thresholds: black runners switch Blend to 2 once their x reaches tagetUpRed.x, and blue
    /// runners once their x falls to tagetUpBlue.x or below.
    /// </summary>
    public Transform tagetUpRed;
    public Transform tagetUpBlue;
    /// <summary>
    /// Its y is the height a runner must reach to end its run, and FixPosition snaps characters to
    /// this y.
    /// </summary>
    public Transform tagetFight;
    /// <summary>
    /// Both carried objects are dropped here, and a runner counts as arrived once its x reaches
    /// tagetCo.x - 0.5.
    /// </summary>
    public Transform tagetCo;
    public Transform handCo;
    public GameObject coBlack;
    public GameObject coBlue;
    /// <summary>
    /// Main stage. Update has no block for stages 0, 4, 8, 10, 12, 13 and 17, so on those stages
    /// the running coroutine alone moves the scene on.
    /// </summary>
    int check;
    /// <summary>
    /// Side counters: 1 starts the run, 2 and 3 wait for the x and then the y threshold, and 4
    /// means the run is done.
    /// </summary>
    int CheckEnamyBlack1;
    int checkd2;
    int checkEnamyBlue2;
    int checkEnamyBlake2;
    public Material mtBlue;
    public GameObject sound;
    /// <summary>
    /// enamyBlue needs at least four entries and enamyBlack at least three, because indices up to 3
    /// and 2 are read.
    /// </summary>
    public List<Playerlv3> enamyBlue = new List<Playerlv3>();
    public List<Playerlv3> enamyBlack = new List<Playerlv3>();
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // A timeScale of 1.5 speeds up every WaitForSeconds and Time.deltaTime here, so the 3 s
        // wait in DelayStart lasts 2 real seconds.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Restarted once per stage, and only the branch matching check runs. Branches that set check
    /// themselves do it after their waits, so the stage cannot move on while their animation is
    /// still playing.
    /// </summary>
    public IEnumerator DelayStart()
    {
        // Stage 0: after 3 s of game time enamyBlack[0] starts running, and stage 1 hands the run
        // over to Update.
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            handCo = enamyBlack[0].amin.GetBoneTransform(HumanBodyBones.LeftHand);
            enamyBlack[0].OnWaking(true);
            yield return new WaitForSeconds(3);
            enamyBlack[0].Run(true);
            check = 1;
        }
        if (check == 2)
        {
            enamyBlack[0].amin.SetFloat("Blend", 2);
        }
        if (check == 3)
        {
            enamyBlack[0].amin.SetFloat("Blend", 0);
            enamyBlack[0].OnWaking(true);
        }
        // Stage 4: Update stops gluing coBlack to the hand once check reaches 4, so the position
        // set here at tagetCo stays put.
        if (check == 4)
        {
            enamyBlack[0].amin.SetFloat("Blend", 2);
            enamyBlack[0].Turning(180);
            enamyBlack[0].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.1f);
            coBlack.transform.position = tagetCo.position;
            yield return new WaitForSeconds(0.5f);
            check = 5;
        }
        // Stage 6 gives every blue character mtBlue on the SkinnedMeshRenderer at child path 0/0,
        // then starts enamyBlue[0] running.
        if (check == 6)
        {
            for (int i = 0; i < enamyBlue.Count; i++)
            {
                enamyBlue[i].transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtBlue;
            }
            enamyBlue[0].Run(false);
        }
        // Stage 7 also starts the enamyBlack[1] side counter in Update.
        if (check == 7)
        {
            enamyBlue[0].amin.SetFloat("Blend", 2f);
            CheckEnamyBlack1 = 1;
            enamyBlack[1].Run(true);
        }
        // Stage 8 moves to stage 9 at once and starts the enamyBlue[1] side counter.
        if (check == 8)
        {
            enamyBlue[0].amin.SetFloat("Blend", 0);
            enamyBlue[0].Run(false);
            check = 9;
            checkd2 = 1;
        }

        // Stage 10 is reached when the two leaders come within 3 units. 0.6 s after the blue jump,
        // enamyBlack[0] loses its collider and is knocked out with force (-20, 5). Blue is then
        // snapped to fight height, and the branch ends on stage 11.
        if (check == 10)
        {
            enamyBlue[0].amin.SetFloat("Blend", 1);
            enamyBlue[0].amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.6f);
            enamyBlack[0].GetComponent<CapsuleCollider2D>().enabled = false;
            enamyBlack[0].BackPlayerToPosAminXY();
            SoundManager.instance.hitFight.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate1());
            enamyBlack[0].Ondie();
            enamyBlue[0].amin.SetTrigger("idie");
            enamyBlack[0].transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.843f, 0);
            enamyBlack[0].OnDieFocore2D(new Vector2(-20f, 5f));
            yield return new WaitForSeconds(0.5f);
            enamyBlue[0].amin.SetFloat("Blend", 0);
            FixPosition(enamyBlue[0]);
            yield return new WaitForSeconds(0.2f);
            enamyBlue[0].OnWaking(true);
            yield return new WaitForSeconds(0.2f);
            check = 11;

        }
        // Stage 12: check becomes 13 straight after coBlue is placed, with no wait in between, so
        // Update stops pulling coBlue back to the hand. SetCo(false) then shows coBlue and hides
        // coBlack.
        if (check == 12)
        {
            enamyBlue[0].amin.SetFloat("Blend", 2f);
            enamyBlue[0].Turning(180f);
            enamyBlue[0].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.1f);
            coBlue.transform.position = tagetCo.position;
            check = 13;
            yield return new WaitForSeconds(0.02f);
            SetCo(false);
        }

        // Stage 17: the pair turn to face each other and show the "tucgian" icons, enamyBlack[2]
        // steps 0.5 left, and coBlack is hidden. DelayPlay then carries on while check is still
        // 17.
        if (check == 17)
        {
            enamyBlue[3].amin.SetFloat("Blend", 0f);
            enamyBlue[3].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.02f);
            enamyBlue[3].amin.SetFloat("Blend", 1f);
            enamyBlack[2].amin.SetFloat("Blend", 1f);
            enamyBlue[3].Turning(180f);
            enamyBlack[2].Turning(0f);
            yield return new WaitForSeconds(1);
            enamyBlack[2].CreateIcon();
            enamyBlue[3].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyBlack[2].icon.GetComponent<Icon>().Loadicon("tucgian");
            enamyBlue[3].icon.GetComponent<Icon>().Loadicon("tucgian");
            enamyBlack[2].transform.Translate(-0.5f, 0, 0);
            yield return new WaitForSeconds(1.5f);
            coBlack.SetActive(false);
            FixPosition(enamyBlack[2]);
            StartCoroutine(DelayPlay());
        }
    }
    /// <summary>
    /// Public entry point that runs the DelayPlay1 sequence.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay1());
    }
    /// <summary>
    /// After timed waits, enamyBlue[3] jumps, enamyBlack[2] is knocked out with force (-20, -5),
    /// and then coBlue is shown.
    /// </summary>
    public IEnumerator DelayPlay1()
    {
        yield return new WaitForSeconds(1);
        enamyBlack[2].amin.Play("idie");
        enamyBlue[3].amin.Play("dung day");
        yield return new WaitForSeconds(1.5f);
        enamyBlue[3].amin.SetFloat("Blend", 8f);
        enamyBlue[3].amin.Play("jump");
        enamyBlack[2].Turning(-90f);
        yield return new WaitForSeconds(1.2f);
        OndieEnamy(enamyBlack[2], new Vector2(-20f, -5f));
        yield return new WaitForSeconds(1.5f);
        SetCo(false);

    }
    /// <summary>
    /// Holds two stage branches: 17 continues the scene from DelayStart, and 19 is the final
    /// exchange that Update starts.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 17)
        {
            yield return new WaitForSeconds(0.1f);
            enamyBlack[2].icon.GetComponent<Icon>().Loadicon("0");
            enamyBlue[3].icon.GetComponent<Icon>().Loadicon("0");
            yield return new WaitForSeconds(1);
            enamyBlue[3].Turning(-90f);
            enamyBlack[2].Turning(90f);
            enamyBlue[3].amin.SetFloat("Blend", 0f);
            enamyBlack[2].amin.SetFloat("Blend", 0f);
            enamyBlue[3].amin.SetTrigger("nga");
            enamyBlack[2].amin.SetTrigger("nga");
            // Ten steps of 0.06 move each character 0.6 units toward the other, with 0.02 s or
            // more between steps.
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.02f);
                enamyBlue[3].gameObject.transform.Translate(0.06f, 0, 0);
                enamyBlack[2].gameObject.transform.Translate(-0.06f, 0, 0);
            }
            yield return new WaitForSeconds(0.1f);
            SoundManager.instance.hitFight.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            yield return new WaitForSeconds(1);
            enamyBlue[3].amin.SetBool("false", false);
            enamyBlue[3].amin.SetTrigger("day");
            enamyBlack[2].amin.SetTrigger("day");
            yield return new WaitForSeconds(2.5f);
            enamyBlue[3].amin.SetFloat("Blend", 0.625f);
            enamyBlack[2].amin.SetFloat("Blend", 0.625f);
            enamyBlue[3].OnWaking(false);
            enamyBlack[2].OnWaking(true);
            FixPosition(enamyBlack[2]);
            FixPosition(enamyBlue[3]);
            // OnWaking(true) is sent to enamyBlack[2] ten more times, 0.1 s apart, before stage 18
            // lets Update measure the distance.
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.1f);
                enamyBlack[2].OnWaking(true);
            }
            check = 18;
        }
        // Stage 19 alternates kick, hit and boxing animations with hit sounds, then turns the
        // scene sound object off after reporting completion.
        if (check == 19)
        {
            enamyBlack[2].amin.SetTrigger("idie");
            enamyBlack[2].amin.Play("Kick");
            enamyBlack[2].amin.SetFloat("Blend", 1f);
            enamyBlack[2].Turning(90f);
            yield return new WaitForSeconds(0.45f);
            SoundManager.instance.hitFight.Play();
            enamyBlue[3].amin.SetTrigger("hit");
            yield return new WaitForSeconds(0.7f);
            enamyBlue[3].Turning(180f);
            enamyBlue[3].amin.Play("Boxing");
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            enamyBlack[2].amin.SetFloat("Blend", 0f);
            enamyBlack[2].amin.Play("hit");
            yield return new WaitForSeconds(0.7f);
            enamyBlack[2].Turning(90f);
            enamyBlack[2].amin.Play("Kick");
            enamyBlack[2].amin.SetFloat("Blend", 2f);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            enamyBlue[3].transform.Translate(-0.6f, 0, 0);
            enamyBlue[3].Turning(-90);
            enamyBlue[3].amin.Play("hitno");
            yield return new WaitForSeconds(1.5f);
            enamyBlack[2].OnWaking(false);
            yield return new WaitForSeconds(1f);
            Debug.Log("xxxxxxxx");
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Keeps exactly one carried object active: true shows coBlack, false shows coBlue.
    /// </summary>
    void SetCo(bool iscoDenWin)
    {
        if (iscoDenWin)
        {
            coBlack.SetActive(true);
            coBlue.SetActive(false);
        }
        else
        {
            coBlack.SetActive(false);
            coBlue.SetActive(true);
        }
    }
    /// <summary>
    /// Shared knockout: hit sound, BackPlayerToPosAminXY, Ondie, child 2 moved to local (0.15,
    /// 0.843, 0), then the given force. The inline copies of these steps elsewhere also fire the
    /// "idie" trigger.
    /// </summary>
    void OndieEnamy(Playerlv3 enamy, Vector2 focore)
    {
        SoundManager.instance.hitFight.Play();
        enamy.BackPlayerToPosAminXY();
        enamy.Ondie();
        enamy.transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.843f, 0);
        enamy.OnDieFocore2D(focore);
    }

    /// <summary>
    /// Acts only on sub-stage 3, which Update sets just before starting it. enamyBlack[1] jumps and
    /// knocks out enamyBlue[0] with force (20, 5), then coBlack is shown.
    /// </summary>
    IEnumerator DelayStart2()
    {
        if (CheckEnamyBlack1 == 3)
        {
            enamyBlack[1].amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(0.35f);
            enamyBlack[1].Turning(0);
            enamyBlack[1].amin.SetFloat("Blend", 7f);
            enamyBlack[1].amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.35f);
            SoundManager.instance.hitFight.Play();
            enamyBlue[0].BackPlayerToPosAminXY();
            enamyBlue[0].Ondie();
            enamyBlue[0].amin.SetTrigger("idie");
            enamyBlue[0].transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.843f, 0);
            enamyBlue[0].OnDieFocore2D(new Vector2(20f, 5f));
            yield return new WaitForSeconds(0.35f);
            FixPosition(enamyBlack[1]);
            SetCo(true);
        }
    }
    /// <summary>
    /// Acts only on sub-stage 4. enamyBlue[1] jumps and 1.2 s later knocks out enamyBlack[1] with
    /// force (-20, -5). One second after that coBlue is shown, and enamyBlue[1] turns and is
    /// snapped to fight height.
    /// </summary>
    IEnumerator DelayStart3()
    {
        if (checkd2 == 4)
        {
            enamyBlue[1].amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(0.12f);
            enamyBlue[1].amin.SetFloat("Blend", 8f);
            enamyBlue[1].amin.SetTrigger("jump");
            yield return new WaitForSeconds(1.2f);
            SoundManager.instance.hitFight.Play();
            enamyBlack[1].BackPlayerToPosAminXY();
            enamyBlack[1].Ondie();
            enamyBlack[1].amin.SetTrigger("idie");
            enamyBlack[1].transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.843f, 0);
            enamyBlack[1].OnDieFocore2D(new Vector2(-20f, -5f));
            yield return new WaitForSeconds(1f);
            SetCo(false);
            yield return new WaitForSeconds(1f);
            enamyBlue[1].Turning(180);
            FixPosition(enamyBlue[1]);
        }
    }
    /// <summary>
    /// Starts when enamyBlack[2] reaches fight height. enamyBlue[1] is knocked out with force (20,
    /// 5), and later enamyBlack[2] knocks out enamyBlue[2] with (-20, 5). It then shows coBlack and
    /// sets check to 14 whatever stage the main sequence is on.
    /// </summary>
    public IEnumerator DelayStart4()
    {
        enamyBlack[2].amin.SetTrigger("idie");
        enamyBlack[2].amin.SetFloat("Blend", 4f);
        FixPosition(enamyBlue[2]);

        enamyBlue[2].transform.Translate(0.5f, 0, 0);
        enamyBlue[2].amin.SetFloat("Blend", 0f);
        enamyBlack[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.2f);
        enamyBlue[2].amin.SetFloat("Blend", 11f);
        enamyBlue[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(1);
        OndieEnamy(enamyBlue[1], new Vector2(20f, 5f));
        yield return new WaitForSeconds(1.5f);
        enamyBlue[2].OnWaking(true);
        yield return new WaitForSeconds(1.1f);
        FixPosition(enamyBlue[2]);
        enamyBlack[2].amin.SetFloat("Blend", 0f);
        yield return new WaitForSeconds(0.3f);
        enamyBlack[2].Turning(150);
        enamyBlack[2].amin.SetFloat("Blend", 7);
        enamyBlack[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.15f);
        // Lifts the animator's transform 0.3 units mid-jump.
        enamyBlack[2].amin.transform.Translate(0, 0.3f, 0f);
        yield return new WaitForSeconds(0.26f);
        OndieEnamy(enamyBlue[2], new Vector2(-20f, 5f));
        yield return new WaitForSeconds(0.4f);
        enamyBlack[2].amin.SetTrigger("idie");
        yield return new WaitForSeconds(0.25f);
        enamyBlack[2].Turning(180);
        SetCo(true);
        check = 14;
        yield return new WaitForSeconds(0.3f);
        FixPosition(enamyBlack[2]);
    }
    /// <summary>
    /// Keeps x and z and replaces y with tagetFight's y. For example, (2, 1.4, 0) with tagetFight
    /// at y 1 becomes (2, 1, 0).
    /// </summary>
    void FixPosition(Playerlv3 player)
    {
        player.amin.gameObject.transform.position = new Vector3(player.amin.gameObject.transform.position.x, tagetFight.position.y, player.amin.gameObject.transform.position.z);
    }
    // Update is called once per frame
    void Update()
    {
        // enamyBlack[1] counter: stage 1 waits for the red x threshold, stage 2 waits for fight
        // height and then starts DelayStart2. The blocks run in order, so one frame can pass both
        // thresholds.
        if (CheckEnamyBlack1 == 1)
        {
            Vector3 v = enamyBlack[1].amin.transform.position;
            if (v.x >= tagetUpRed.position.x)
            {
                CheckEnamyBlack1 = 2;
                enamyBlack[1].amin.SetFloat("Blend", 2);
            }
        }
        if (CheckEnamyBlack1 == 2)
        {
            Vector3 v = enamyBlack[1].amin.transform.position;
            if (v.y >= tagetFight.position.y)
            {
                CheckEnamyBlack1 = 3;
                StartCoroutine(DelayStart2());
            }
        }
        // enamyBlue[1] counter. Crossing tagetUpBlue also starts the enamyBlue[2] and
        // enamyBlack[2] counters.
        if (checkd2 == 1)
        {
            checkd2 = 2;
            enamyBlue[1].Run(false);
        }
        if (checkd2 == 2)
        {
            Vector3 v = enamyBlue[1].amin.transform.position;
            if (v.x <= tagetUpBlue.position.x)
            {
                checkd2 = 3;
                enamyBlue[1].amin.SetFloat("Blend", 2);
                checkEnamyBlue2 = 1;
                checkEnamyBlake2 = 1;
            }
        }
        if (checkd2 == 3)
        {
            Vector3 v = enamyBlue[1].amin.transform.position;
            if (v.y >= tagetFight.position.y)
            {
                checkd2 = 4;
                StartCoroutine(DelayStart3());
            }
        }
        if (checkEnamyBlue2 == 1)
        {
            checkEnamyBlue2 = 2;
            enamyBlue[2].Run(false);
        }
        if (checkEnamyBlue2 == 2)
        {
            Vector3 v = enamyBlue[2].amin.transform.position;
            if (v.x <= tagetUpBlue.position.x)
            {
                checkEnamyBlue2 = 3;
                enamyBlue[2].amin.SetFloat("Blend", 2);
            }
        }
        // Sub-stage 4 starts no coroutine here; DelayStart4 drives enamyBlue[2] from then on.
        if (checkEnamyBlue2 == 3)
        {
            Vector3 v = enamyBlue[2].amin.transform.position;
            if (v.y >= tagetFight.position.y)
            {
                checkEnamyBlue2 = 4;
            }
        }
        if (checkEnamyBlake2 == 1)
        {
            checkEnamyBlake2 = 2;
            enamyBlack[2].Run(true);
        }
        if (checkEnamyBlake2 == 2)
        {
            Vector3 v = enamyBlack[2].amin.transform.position;
            if (v.x >= tagetUpRed.position.x)
            {
                checkEnamyBlake2 = 3;
                enamyBlack[2].amin.SetFloat("Blend", 2);
            }
        }
        // When enamyBlack[2] reaches fight height it goes idle and DelayStart4 starts.
        if (checkEnamyBlake2 == 3)
        {
            Vector3 v = enamyBlack[2].amin.transform.position;
            if (v.y >= tagetFight.position.y)
            {
                checkEnamyBlake2 = 4;
                enamyBlack[2].amin.SetFloat("Blend", 0);
                enamyBlack[2].amin.SetTrigger("idie");
                StartCoroutine(DelayStart4());
            }
        }
        // The carried objects follow the hands: coBlack follows while check is below 4 and coBlue
        // while it is below 13. After that, DelayStart places them at tagetCo.
        if (check < 4)
        {
            coBlack.transform.position = enamyBlack[0].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check < 13)
        {
            coBlue.transform.position = enamyBlue[0].amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }
        if (check == 1)
        {
            Vector3 v = enamyBlack[0].amin.transform.position;
            if (v.x >= tagetUpRed.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            Vector3 v = enamyBlack[0].amin.transform.position;
            if (v.y >= tagetFight.position.y)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            Vector3 v = enamyBlack[0].amin.transform.position;
            if (v.x >= tagetCo.position.x - 0.5f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        // Stage 5 pans the camera 15 units per game second, which is 22.5 per real second at
        // timeScale 1.5. Starting from x 0, it reaches 5.7 after 0.38 s of game time.
        if (check == 5)
        {
            CameraManager.instance.transform.Translate(15 * Time.deltaTime, 0, 0);
            Vector3 v = CameraManager.instance.transform.position;
            if (v.x >= 5.7f)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            Vector3 v = enamyBlue[0].amin.transform.position;
            if (v.x <= tagetUpBlue.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            Vector3 v = enamyBlue[0].amin.transform.position;
            if (v.y >= tagetFight.position.y)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        // Vector2.Distance drops z, so only the x and y gap between the two animators counts
        // toward the 3 unit trigger.
        if (check == 9)
        {
            float dis = Vector2.Distance(enamyBlue[0].amin.transform.position, enamyBlack[0].amin.transform.position);
            if (dis < 3f)
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            Vector3 v = enamyBlue[0].amin.transform.position;
            if (v.x >= tagetCo.position.x - 0.5f)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        // Stage 14 is set by DelayStart4 and starts enamyBlue[3] running just once.
        if (check == 14)
        {
            enamyBlue[3].Run(false);
            check = 15;
        }

        if (check == 15)
        {
            Vector3 v = enamyBlue[3].amin.transform.position;
            if (v.x <= tagetUpBlue.position.x)
            {
                check = 16;
                enamyBlue[3].amin.SetFloat("Blend", 2f);
            }
        }

        if (check == 16)
        {
            Vector3 v = enamyBlue[3].amin.transform.position;
            if (v.y >= tagetFight.position.y)
            {
                check = 17;
                StartCoroutine(DelayStart());
            }
        }
        // Stage 18 starts the final exchange in DelayPlay once the duelists are within 1.2 units.
        if (check == 18)
        {
            float dis = Vector2.Distance(enamyBlue[3].amin.transform.position, enamyBlack[2].amin.transform.position);
            if (dis < 1.2f)
            {
                check = 19;
                StartCoroutine(DelayPlay());
            }
        }
    }
}

/*
 * Runs a scripted scene as a numbered state machine kept in check. Even values are steps that
 * DelayStart plays as timed coroutine sequences. Odd values are waits that Update polls each frame
 * until a character's animator passes tagetStop or another target is reached; Update then sets the
 * next even value and restarts DelayStart. A DelayStart block either sets the following odd value
 * or leaves check alone, so only the block matching check on entry runs. The steps bring in the
 * entries of boy one by one, fed by the line drawn by dayIk, the cau objects and the car. At state
 * 23 the story reports completion through Uimanager, and Play can then run DelayPlay for the
 * closing sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story18 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened Story18 is the one reached through instance.
    /// </summary>
    public static Story18 instance;
    /// <summary>
    /// Step counter shared by DelayStart, DelayPlay and Update. Start runs the opening block only
    /// when it is 0, and DelayPlay acts only at 23.
    /// </summary>
    public int check;
    public Playerlv3 girl;
    /// <summary>
    /// Indexes 0 through 7 are used, so the list needs at least eight entries.
    /// </summary>
    public List<Playerlv3> boy = new List<Playerlv3>();
    /// <summary>
    /// Shared finish line. Most waits compare an animator's x with it, some with an offset of 0.3
    /// or 5 units.
    /// </summary>
    public Transform tagetStop;
    public GameObject neo;
    public GameObject dayIk;
    /// <summary>
    /// Point that dayIk's second child slides to during state 13.
    /// </summary>
    public Transform tagetday;
    /// <summary>
    /// Follows boy[5]'s left hand during state 15 and is swapped for cau at state 16.
    /// </summary>
    public GameObject cauCam;
    /// <summary>
    /// Launched at state 16. Its z rotation decides when state 17 starts.
    /// </summary>
    public GameObject cau;
    public GameObject cauGay;
    /// <summary>
    /// The first child is the moving body that boy[7] is parented to.
    /// </summary>
    public GameObject car;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Each call runs the single block for the current even step, plus the opening block at 0.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(.1f);

            // Scaled time runs 1.5 times faster, so every WaitForSeconds here lasts two thirds of
            // its number in real seconds; for example, a 1.5f wait takes 1 real second.
            Time.timeScale = 1.5f;

            girl.IsGirl(true);
            girl.amin.Play("idie hello18");
            // Hides every boy's animator object, so only boy[0] is visible until RunEnamy shows
            // the others.
            for (int i = 0; i < boy.Count; i++)
            {
                boy[i].amin.gameObject.SetActive(false);
            }
            boy[0].Turning(90);
            boy[0].amin.gameObject.SetActive(true);
            boy[0].amin.Play("walking18");
            // Update now waits for boy[0] to pass tagetStop.
            check = 1;
            
        }
        if (check == 2)
        {
            boy[0].amin.SetFloat("Blend", 1);
            boy[0].amin.SetTrigger("idie");
            // These are the only CreateIcon calls for boy[0] and the girl. Later blocks and
            // DelayPlay reuse girl.icon without creating it again.
            boy[0].CreateIcon();
            girl.CreateIcon();
            yield return new WaitForSeconds(.1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            // The .3 and 1.5 waits add up to 1.8 scaled seconds before the icon is cleared with
            // "0".
            yield return new WaitForSeconds(.3f);
            yield return new WaitForSeconds(1.5f);
            boy[0].icon.GetComponent<Icon>().Loadicon("0");
           
            boy[0].amin.SetFloat("Blend", 1);
            boy[0].amin.SetTrigger("walking");
            
            yield return new WaitForSeconds(2.5f);
            boy[0].amin.SetFloat("Blend", 0);
            boy[0].amin.SetTrigger("run");
            // Update tests the same tagetStop condition as at state 1. If boy[0] is still past it,
            // state 4 starts on the next frame.
            check = 3;
        }
        if (check == 4)
        {
            boy[0].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(.5f);

            boy[0].BackPlayerToPosAminXY();

            // Lifts the animator 1 unit. With rotation frozen, the body is then pushed right and
            // down at (2, -3).
            boy[0].amin.transform.Translate(0,1,0);
            boy[0].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            boy[0].GetComponent<Rigidbody2D>().velocity = new Vector2(2,-3);

            yield return new WaitForSeconds(1f);

            girl.icon.GetComponent<Icon>().Loadicon("buon");

            yield return new WaitForSeconds(1f);

            // The next boy enters through RunEnamy, and state 5 waits for him at tagetStop.
            RunEnamy(boy[1]);
            yield return new WaitForSeconds(.01f);

            boy[1].icon.GetComponent<Icon>().Loadicon("love1");
            check = 5;
        }
       
        if (check == 6)
        {
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            boy[1].icon.GetComponent<Icon>().Loadicon("0");
            boy[1].amin.speed = 1;
            boy[1].amin.SetInteger("check", 0);

            yield return new WaitForSeconds(.15f);

            // Only 28 steps run, because the loop breaks after the move at i = 27. That gives 28 ×
            // 0.19 = 5.32 units right, plus 12 × 0.1 = 1.2 units down for i = 16 to 27.
            for(int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(.012f);
                boy[1].transform.Translate(.19f, 0, 0);
                if(i > 15)
                {
                    boy[1].transform.Translate(0, -0.1f, 0);
                }
                if (i == 27)
                {
                    break;
                }
                
            }
            SoundManager.instance.hitFight.Play();
            boy[1].Ondie();
            // The Vector3 passed here differs per boy: (5,0) here, (10,5) for boy[2] and zero for
            // boy[4].
            boy[1].OnDieFocore3D(new Vector3(5, 0));
            boy[1].ShowDP3D();

            RunEnamy(boy[2]);
            yield return new WaitForSeconds(.01f);

            boy[2].icon.GetComponent<Icon>().Loadicon("love1");
            check = 7;
        }
        if (check == 8)
        {
            boy[2].icon.GetComponent<Icon>().Loadicon("0");
            boy[2].amin.speed = 1;
            boy[2].amin.SetInteger("check", 0);

            yield return new WaitForSeconds(.15f);
            // 12 steps of 0.18 on each axis move boy[2] 2.16 units right and 2.16 units up.
            for(int i = 0; i < 12; i++)
            {
                yield return new WaitForSeconds(.012f);
                boy[2].transform.Translate(.18f, .18f, 0);
            }
            SoundManager.instance.hitFight.Play();
            boy[2].Ondie();
            // The third child gets the same local offset (0, 1.14, 0) used for boy[3], boy[5] and
            // boy[6].
            boy[2].transform.GetChild(2).localPosition = new Vector3(0, 1.14f, 0);
            boy[2].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[2].OnDieFocore3D(new Vector3(10, 5));
            boy[2].ShowDP3D();
            RunEnamy(boy[3]);
            yield return new WaitForSeconds(.01f);

            boy[3].icon.GetComponent<Icon>().Loadicon("0");
            check = 9;
        }
        if (check == 10)
        {
            boy[3].amin.SetInteger("check", 0);

            yield return new WaitForSeconds(.15f);

            // 9 diagonal steps plus the extra step give 1.62 units right and 1.8 units up before
            // the animator's check parameter switches to 1.
            for(int i = 0; i < 9; i++)
            {
                yield return new WaitForSeconds(.012f);
                boy[3].transform.Translate(.18f, .18f, 0);
            }
            boy[3].transform.Translate(0, .18f, 0);

            boy[3].amin.SetInteger("check", 1);

            yield return new WaitForSeconds(.5f);

            // neo gains a physics body only here, then spins at 200 degrees per second.
            neo.AddComponent<Rigidbody2D>();
            neo.GetComponent<Rigidbody2D>().angularVelocity = 200;

            yield return new WaitForSeconds(.2f);

            // 40 steps of 0.2 drop boy[3] 8 units over 40 × 0.025 = 1 scaled second.
            for (int i = 0; i < 40; i++)
            {
                yield return new WaitForSeconds(.025f);
                boy[3].transform.Translate(0, -0.2f, 0);
            }

            SoundManager.instance.hitFight.Play();
            boy[3].BackPlayerToPosAminXY();

            boy[3].Ondie();
            boy[3].transform.GetChild(2).localPosition = new Vector3(0, 1.14f, 0);
            boy[3].OnDieFocore2D(new Vector2(0,2f));
            boy[3].GetComponent<CapsuleCollider2D>().enabled = false;
            RunEnamy(boy[4]);
            yield return new WaitForSeconds(.01f);

            boy[4].icon.GetComponent<Icon>().Loadicon("0");
            boy[4].amin.SetFloat("Blend", 0);
            // Shows dayIk's second child. Update keeps it on boy[4]'s left hand bone through
            // states 11 and 12.
            dayIk.transform.GetChild(1).gameObject.SetActive(true);
            check = 11;
        }
        if (check == 12)
        {
            boy[4].amin.SetTrigger("idie");
            yield return new WaitForSeconds(.1f);
            // While this block waits, Update in state 12 keeps pinning the child to the hand.
            boy[4].amin.SetInteger("check", 2);

            yield return new WaitForSeconds(1f);

            dayIk.transform.GetChild(0).gameObject.SetActive(true);
            dayIk.GetComponent<LineRenderer>().enabled = true;
            // The line needs two points before state 13, when Update starts writing positions 0
            // and 1 every frame.
            dayIk.GetComponent<LineRenderer>().positionCount = 2;
            check = 13;
        }
        if (check == 14)
        {
            boy[4].amin.SetFloat("Blend", 3);
            boy[4].amin.speed = 1.5f;
            boy[4].amin.SetTrigger("walking");
            boy[4].transform.Translate(0, 0.1f, 0);
            // Waits 7 scaled seconds before the next boy is brought in.
            yield return new WaitForSeconds(7f);

            RunEnamy(boy[5]);
            yield return new WaitForSeconds(.01f);

            boy[5].amin.SetFloat("Blend", 0);
            boy[5].icon.GetComponent<Icon>().Loadicon("0");
            // Update moves cauCam with boy[5]'s left hand until state 16.
            cauCam.SetActive(true);
            check = 15;
        }
        // This block has no wait and leaves check at 16. Update moves to 17 once cau has rotated
        // far enough.
        if (check == 16)
        {
            boy[5].amin.SetTrigger("idie");
            cauCam.SetActive(false);
            cau.SetActive(true);
            cau.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);

        }
        if (check == 17)
        {
            SoundManager.instance.hitFight.Play();
            boy[4].Ondie();
            boy[4].GetComponent<CapsuleCollider2D>().enabled = false;
            // Passing a zero vector to OnDieFocore3D.
            boy[4].OnDieFocore3D(new Vector3(0, 0));
            boy[4].ShowDP3D();
            Debug.Log("vvv");
            yield return new WaitForSeconds(.5f);

            boy[5].amin.SetFloat("Blend", 3);
            boy[5].amin.speed = 1.5f;
            boy[5].amin.SetTrigger("walking");
            boy[5].transform.Translate(0, 0.2f, 0);
            yield return new WaitForSeconds(4f);

            RunEnamy(boy[6]);
            yield return new WaitForSeconds(.01f);

            boy[6].icon.GetComponent<Icon>().Loadicon("0");
            boy[6].amin.SetFloat("Blend", 0);
            check = 18;
        }   
        // Both boy[5] and boy[6] fall together here.
        if (check == 19)
        {
            boy[6].amin.SetFloat("Blend", 3);
            boy[6].amin.speed = 1.5f;
            boy[6].amin.SetTrigger("walking");
            boy[6].transform.Translate(0, 0.2f, 0);
            yield return new WaitForSeconds(5f);
            cau.SetActive(false);
            cauGay.SetActive(true);
            // 30 steps of 0.18 drop both 5.4 units over 0.75 scaled seconds.
            for(int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(.025f);
                boy[6].transform.Translate(0, -0.18f, 0);
                boy[5].transform.Translate(0, -0.18f, 0);
            }
            SoundManager.instance.hitFight.Play();
            boy[5].BackPlayerToPosAminXY();

            boy[5].Ondie();
            boy[5].transform.GetChild(2).localPosition = new Vector3(0, 1.14f, 0);
            boy[5].OnDieFocore2D(new Vector2(-3, 0));

            boy[6].BackPlayerToPosAminXY();

            boy[6].Ondie();
            boy[6].transform.GetChild(2).localPosition = new Vector3(0, 1.14f, 0);
            boy[6].OnDieFocore2D(new Vector2(3, 0));

            yield return new WaitForSeconds(1f);

            // boy[7] is made kinematic with its collider off, then parented at the car body's
            // origin, 0.3 units left, so it rides along when the body is sent right at 10 units
            // per second.
            car.SetActive(true);
            boy[7].Turning(90);
            boy[7].amin.gameObject.SetActive(true);
            boy[7].amin.Play("idie hello18");

            yield return new WaitForSeconds(.01f);

            boy[7].amin.SetTrigger("sitdown");
            boy[7].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[7].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            boy[7].transform.SetParent(car.transform.GetChild(0));
            boy[7].transform.localPosition = Vector2.zero;
            boy[7].transform.Translate(-.3f, 0, 0);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            // Update now waits for boy[7] to come within 5 units of tagetStop.
            check = 20;

        }
        if (check == 21)
        {
            // FreezeAll stops the car body where it is. DelayPlay clears this again before driving
            // off.
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            boy[7].CreateIcon();
            yield return new WaitForSeconds(.1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(.3f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(.3f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            // boy[7] walks on while state 22 waits for him to pass tagetStop.
            boy[7].amin.SetTrigger("walking");

            check = 22;
        }
        if (check == 23)
        {
            // With the animator disabled, boy[7] holds his pose until DelayPlay enables it again.
            boy[7].amin.enabled = false;
            boy[7].icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            // Completion is reported after 1.5 scaled seconds, then the sound object is hidden.
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }

    }
    /// <summary>
    /// Brings a boy on stage: he turns, his animator is shown, the "Run 18" state plays with Blend
    /// 1, and an icon is created. Callers wait 0.01 s before loading that icon.
    /// </summary>
    private void RunEnamy(Playerlv3 en)
    {
        en.Turning(90);
        en.amin.gameObject.SetActive(true);
        en.amin.SetFloat("Blend", 1);
        en.amin.Play("Run 18");
        en.CreateIcon();
    }
    /// <summary>
    /// Does nothing unless check is 23, because DelayPlay has no other branch.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if (check == 23)
        {
            yield return new WaitForSeconds(.5f);

            boy[7].amin.SetFloat("Blend", 1);
            boy[7].amin.enabled = true;
            yield return new WaitForSeconds(2);
            boy[7].amin.SetTrigger("idie");

            yield return new WaitForSeconds(1.5f);

            boy[7].icon.GetComponent<Icon>().MakeText("Hey...");

            yield return new WaitForSeconds(1.5f);

            boy[7].icon.GetComponent<Icon>().MakeText("I Have money");

            yield return new WaitForSeconds(1.5f);

            girl.icon.GetComponent<Icon>().Loadicon("love");

            // The girl turns back and walks for 8 scaled seconds at animator speed 1.5. Then her
            // check parameter becomes 3.
            girl.Turning(-90);
            girl.amin.SetFloat("Blend", 3);
            girl.transform.Translate(0, 0.1f, 0);
            girl.amin.speed = 1.5f;
            girl.amin.SetTrigger("walking");
            

            yield return new WaitForSeconds(8f);

            girl.amin.speed = 1f;
            girl.amin.SetInteger("check", 3);

            yield return new WaitForSeconds(1);
            // 15 steps of 0.18 drop her 2.7 units.
            for(int i = 0; i < 15; i++)
            {
                yield return new WaitForSeconds(.025f);
                girl.transform.Translate(0, -0.18f, 0);
            }
            SoundManager.instance.hitFight.Play();
            // The die component is switched off right after the hit sound plays.
            SoundManager.instance.die.enabled = false;

            girl.BackPlayerToPosAminXY();
            girl.Ondie();
            // Her third child gets its own offset and a -60 degree tilt, unlike the boys' (0,
            // 1.14, 0).
            girl.transform.GetChild(2).localPosition = new Vector3(0, -1.7f, 0);
            girl.transform.GetChild(2).localEulerAngles = new Vector3(0, 0, -60);
            girl.OnDieFocore2D(new Vector2(-3, 0));

            yield return new WaitForSeconds(1f);

            boy[7].icon.GetComponent<Icon>().MakeText("Im Sory...");

            yield return new WaitForSeconds(2);

            boy[7].icon.GetComponent<Icon>().Loadicon("cuoi");
            boy[7].amin.SetFloat("Blend", 0);
            boy[7].Turning(-90);
            boy[7].amin.SetTrigger("walking");

            yield return new WaitForSeconds(1.5f);

            boy[7].amin.SetTrigger("sitdown");
            // Seats boy[7] exactly as in state 19. It then clears the FreezeAll set in state 21,
            // mirrors the car body with x scale -1 and sends it left at 10 units per second.
            boy[7].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[7].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            boy[7].transform.SetParent(car.transform.GetChild(0));
            boy[7].transform.localPosition = Vector2.zero;
            boy[7].transform.Translate(-.3f, 0, 0);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints =RigidbodyConstraints2D.None;
            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
            boy[7].Turning(90);
        }
    }
    /// <summary>
    /// Each frame, checks the wait condition of the current odd step, keeps followers attached, and
    /// advances check before restarting DelayStart.
    /// </summary>
    private void Update()
    {
        if (check == 1)
        {
            // Moving to the even value before starting the coroutine stops this test from firing
            // again on the next frame.
            if (boy[0].amin.transform.position.x > tagetStop.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            if (boy[0].amin.transform.position.x > tagetStop.position.x)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            if (boy[1].amin.transform.position.x > tagetStop.position.x)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            if (boy[2].amin.transform.position.x > tagetStop.position.x)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 9)
        {
            if (boy[3].amin.transform.position.x > tagetStop.position.x)
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            dayIk.transform.GetChild(1).position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            // boy[4], boy[5] and boy[6] trigger 0.3 units before tagetStop rather than at it.
            if (boy[4].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 12)
        {
            dayIk.transform.GetChild(1).position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 13)
        {
            // The speed is 20 units per scaled second. At 60 fps with timeScale 1.5, deltaTime is
            // 0.025, so the point moves 0.5 units a frame and a 3-unit gap closes in 6 frames.
            // MoveTowards lands exactly on the target, so the equality test below succeeds.
            dayIk.transform.GetChild(1).position = Vector3.MoveTowards(dayIk.transform.GetChild(1).position, tagetday.position, 20f * Time.deltaTime);
            if (dayIk.transform.GetChild(1).position == tagetday.position)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        // From state 13 through 19, the line is redrawn every frame between dayIk's two children.
        if (check == 14 || check == 13 || check == 15 || check == 16 || check == 17 || check == 18 || check == 19)
        {
            dayIk.GetComponent<LineRenderer>().SetPosition(0, dayIk.transform.GetChild(1).position);
            dayIk.GetComponent<LineRenderer>().SetPosition(1, dayIk.transform.GetChild(0).position);
        }
        if (check == 15)
        {
            cauCam.transform.position = boy[5].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[5].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 16)
        {
            // localEulerAngles reports z in the range 0 to 360. A reading of 20 triggers and 30
            // does not, and a slight backward tilt reads near 355, which does not trigger either.
            if (cau.transform.localEulerAngles.z < 25f)
            {
                check = 17;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 18)
        {
            if (boy[6].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 19;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 20)
        {
            // The car starts 5 units early. For example, with tagetStop at x = 10, boy[7] triggers
            // once past x = 5.
            if (boy[7].amin.transform.position.x > tagetStop.position.x - 5f)
            {
                check = 21;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 22)
        {
            // The last wait. State 23 finishes the story, and only then does Play do anything.
            if (boy[7].amin.transform.position.x > tagetStop.position.x)
            {
                check = 23;
                StartCoroutine(DelayStart());
            }
        }
    }
}

/*
 * Scripts a two-character cutscene as a state machine on the integer check. Update polls character
 * and target x positions each frame, advances check, and restarts DelayStart or DelayPlay, which
 * branch on the new value to run the next timed step. DelayStart covers states 0 to 6 and ends by
 * calling Uimanager.instance.OnOnCompleteStartStory. Play, called at state 6, drives states 7 to
 * 10 through DelayPlay. checkNem separately pins tagetBCGirl to the girl's right hand until it is
 * thrown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story16 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can already read it in their Start.
    /// </summary>
    public static Story16 instance;

    public Playerlv3 enamyBoy;
    public Playerlv3 enamyGirl;
    public Transform tagetdorGirl;
    public Transform tagetdorBoy;
    public Transform tagetBCGirl;
    public Transform tagetBCBoyl;
    public Transform tagetNem;
    public Transform boxRb;
    /// <summary>
    /// A nonzero value at Start makes DelayStart run that state's branch instead of state 0.
    /// </summary>
    public int  check;
    public GameObject sound;
    /// <summary>
    /// 1 while Update pins tagetBCGirl to the girl's hand; 2 once physics owns it.
    /// </summary>
    int checkNem;

    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStart());
        // Global, so every scaled wait shortens: WaitForSeconds(1f) lasts about 0.67 real seconds.
        Time.timeScale = 1.5f;
    }

    public IEnumerator DelayStart()
    {

        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);

            {
                enamyGirl.IsGirl(true);
                enamyGirl.amin.SetFloat("Blend", 0.125f);
                enamyGirl.OnWaking(true);

            }
        }
        if (check == 1)
        {
            // Advanced before the yield so the next Update cannot restart this branch; the
            // animator stays paused while the door opens.
            check = 2;
            enamyGirl.amin.enabled=false;
            StartCoroutine(DoorOpen(tagetdorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            enamyGirl.amin.enabled=true;

        }
        if (check == 4)
        {
            check = 5;
            enamyBoy.amin.enabled=false;
            StartCoroutine(DoorOpen(tagetdorBoy.gameObject));
            yield return new WaitForSeconds(0.3f);
            enamyBoy.amin.enabled=true;


        }
        // Runs 9.1 scaled seconds of waits (about 6.1 s real), swapping icon keys on both
        // characters, then reports completion and hides the sound object.
        if (check == 6)
        {
            enamyBoy.OnSitDown(true);
            yield return new WaitForSeconds(1f);
            enamyBoy.CreateIcon();
            yield return new WaitForSeconds(1.5f);
            enamyBoy.amin.Play("SittingMain");
            // enamyBoy.icon is read right after CreateIcon; if it has no Icon component,
            // GetComponent returns null and this call throws.
            enamyBoy.icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
            enamyBoy.icon.GetComponent<Icon>().Loadicon("0");
            enamyBoy.amin.SetInteger("16check",1);
            enamyBoy.Turning(-90f);
            yield return new WaitForSeconds(1.5f);
            enamyBoy.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            enamyGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            enamyGirl.transform.Translate(-0.2f,0,0);
            enamyGirl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("het");
            enamyBoy.icon.GetComponent<Icon>().Loadicon("het");
            enamyGirl.Turning(90f);
            yield return new WaitForSeconds(0.5f);
            enamyGirl.amin.enabled=false;
            enamyBoy.amin.enabled=false;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }

    }

    /// <summary>
    /// DelayPlay acts only when check is 6, 8 or 10.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    public IEnumerator DelayPlay()
    {
        if (check == 6)
        {
            yield return new WaitForSeconds(1f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(1.5f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("0");
            enamyGirl.amin.enabled=true;
            // check reaches 7 only after 2.5 s of icon waits; checkNem=1 starts the hand pinning
            // on the next Update.
            check = 7;
            checkNem = 1;
            enamyGirl.Run(false);
            yield return new WaitForSeconds(0.2f);
            // Same swap as DoorOpen, but never restored.
            tagetdorGirl.GetChild(0).gameObject.SetActive(false);
            tagetdorGirl.GetChild(1).gameObject.SetActive(true);
        }
        if (check == 8)
        {
            enamyGirl.Turning(90f);
            enamyGirl.amin.SetFloat("Blend", 1f);
            enamyGirl.amin.SetTrigger("nem");
            enamyBoy.amin.enabled=true;
            enamyBoy.amin.SetInteger("16check", 2);
            yield return new WaitForSeconds(1f);
            // checkNem becomes 2 in this frame, so Update stops overwriting the position and the
            // Rigidbody2D flies right at (20, 2.5), spinning 500 degrees per second.
            tagetBCGirl.gameObject.AddComponent<Rigidbody2D>();
            tagetBCGirl.gameObject.GetComponent<Rigidbody2D>().mass = 3;
            tagetBCGirl.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 2.5f);
            tagetBCGirl.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 500f;
            checkNem = 2;
            check = 9;

        }
        if (check == 10)
        {
            SoundManager.instance.hitFight.Play();
            // Each of these descendants of boxRb must exist, or GetChild throws.
            boxRb.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            boxRb.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            boxRb.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            boxRb.transform.GetChild(2).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.04f);
            // check stays 10, which Update ignores, so the sequence ends here.
            enamyBoy.BackPlayerToPosAminXY();
            enamyBoy.Ondie();
            enamyBoy.OnDieFocore2D(new Vector2(5.0f, 0f));

        }
    }

    void Update()
    {
        if (check == 0)
        {
            if (enamyGirl.amin.transform.position.x > tagetdorGirl.position.x - 0.3f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }


        }
        if (check == 2)
        {
            if (enamyGirl.amin.transform.position.x > tagetBCGirl.position.x - 0.4f)
            {
                check = 3;
                enamyGirl.OnSitDown(false);
                enamyBoy.OnWaking(false);
            }
        }
        if (check == 3)
        {
            // The boy moves left, so these tests use < with + offsets, mirroring the girl's.
            if (enamyBoy.amin.transform.position.x < tagetdorBoy.position.x + 0.3f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }

        }
        if (check == 5)
        {
            if (enamyBoy.amin.transform.position.x < tagetBCBoyl.position.x + 0.4f)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }

        }
        if (checkNem == 1)
        {
            // Needs a humanoid avatar; GetBoneTransform returns null otherwise.
            tagetBCGirl.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }
        if (check == 7)
        {
            if (enamyGirl.amin.transform.position.x < tagetNem.position.x)
            {
                check = 8;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 9)
        {
            // With tagetBCBoyl at x=5, this fires once the thrown object passes x=3.
            if (tagetBCGirl.position.x > tagetBCBoyl.position.x-2f)
            {
                check = 10;
                StartCoroutine(DelayPlay());
            }
        }
    }

    /// <summary>
    /// Shows child 1 instead of child 0 for 1 scaled second, then restores them; dor needs at least
    /// two children.
    /// </summary>
    IEnumerator DoorOpen(GameObject dor)
    {

        dor.transform.GetChild(0).gameObject.SetActive(false);
        dor.transform.GetChild(1).gameObject.SetActive(true);

        yield return new WaitForSeconds(1f);
        dor.transform.GetChild(0).gameObject.SetActive(true);
        dor.transform.GetChild(1).gameObject.SetActive(false);


    }
}

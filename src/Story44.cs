/*
 * Plays a scripted cutscene as a state machine on the integer check. Update compares actors'
 * animated positions with marker transforms and, when one is reached, raises check and starts
 * DelayStart (or DelayPlay1 at state 10); that coroutine's matching if-block plays the next timed
 * run of animation triggers, turns, icons, sounds and death physics. Some blocks raise check
 * themselves (0→1, 4→5, 7→8), so the story runs from 0 to 9 without input, and state 9 hands off
 * to Uimanager. Play and DelayPlay1 then handle states 9 to 11. The component exposes itself
 * through the static instance, set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story44 : MonoBehaviour
{
    public static Story44 instance;
    public Playerlv3 boyMain;
    public Playerlv3 boyEnamy;
    public Playerlv3 enamy1, enamy2, enamy3, enamy4;
    public Material mtBlue;
    public Transform tagetStopWalk;
    public Transform tagetRunUp;
    public Transform tagetFight;
    public Transform tayNem;
    /// <summary>
    /// Current story state, read and written by Update and every coroutine here; DelayStart, Update
    /// and DelayPlay1 use 0–11, and DelayPlay also sets 12 and handles 13.
    /// </summary>
    public int check;
    /// <summary>
    /// DelayPlay sets this to 1 before its throw and to 2 when the velocity is applied; FixedUpdate
    /// tests for 1.
    /// </summary>
    public int checkNem;
    /// <summary>
    /// Filled in state 0 with enamy1, enamy2 and enamy3 only; state 2 later loops over it to freeze
    /// their animators.
    /// </summary>
    public List<Playerlv3> listEnmay = new List<Playerlv3>();
    public GameObject sound;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
       
        // WaitForSeconds uses scaled time, so at 1.5 the 0.1 s waits below last about 0.067 real
        // seconds; state 7 sets the scale back to 1.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Runs only the blocks whose value check holds when each if is reached. Because check is
    /// tested again after a block finishes, a coroutine still waiting inside one block can also run
    /// a later block if Update raised check during those waits.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(.1f);
            boyEnamy.OnWaking(false);
            listEnmay.Add(enamy1);
            listEnmay.Add(enamy2);
            listEnmay.Add(enamy3);
            for (int i = 0; i < listEnmay.Count; i++)
            {
                listEnmay[i].OnWaking(false);
                // Swaps the material on the SkinnedMeshRenderer of the first child's first child,
                // so every listed enemy needs that hierarchy.
                listEnmay[i].transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtBlue;
            }
            // Update now waits for boyEnamy to walk left past tagetStopWalk.
            check = 1;
        }
        if(check==2)
        {
            boyEnamy.amin.SetTrigger("idie");
            boyEnamy.amin.SetFloat("Blend", 1);
            boyMain.CreateIcon();
            yield return new WaitForSeconds(.1f);
            boyMain.icon.GetComponent<Icon>().MakeText("Help me ... !");
            boyMain.amin.SetFloat("Blend", 0.14f);
            boyEnamy.Turning(180);
            for (int i = 0; i < listEnmay.Count; i++)
            {
                // Disabling each Animator freezes the three enemies in their current pose; enamy1
                // is re-enabled below and enamy2 and enamy3 in state 4.
                listEnmay[i].amin.enabled = false;
            }
            yield return new WaitForSeconds(1.5f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(.5f);
            enamy1.amin.enabled = true;
            // Update moves to state 3 once enamy1's animated x reaches tagetRunUp.
            enamy1.Run(false);
            yield return new WaitForSeconds(1f);
            boyEnamy.amin.SetFloat("Blend", 1);
            boyEnamy.Turning(180);
        }
        if(check==3)
        {
            // State 3 only changes enamy1's blend; Update then waits for its y to come within 0.1
            // of tagetFight.
            enamy1.amin.SetFloat("Blend", 2);
        }
        if(check==4)
        {
            enamy1.OnWaking(false);
            yield return new WaitForSeconds(.2f);
            boyMain.Turning(00);
            boyMain.amin.SetFloat("Blend", 7);
            // The animated child is lifted 0.2 before the jump trigger fires.
            boyMain.amin.transform.Translate(0, 0.2f, 0);
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(.35f);
            SoundManager.instance.hitFight.Play();
            // Death sequence repeated below for enamy2 and, in the later coroutines, boyMain:
            // collider off, pose reset, Ondie, a per-actor offset for child 2, then the knock-back
            // vector (here 20, 10).
            enamy1.GetComponent<CapsuleCollider2D>().enabled = false;
            enamy1.BackPlayerToPosAminXY();
            enamy1.Ondie();
            enamy1.transform.GetChild(2).transform.localPosition = new Vector3(.15f,.87f,0);
            enamy1.OnDieFocore2D(new Vector2(20,10));
            yield return new WaitForSeconds(2f);
            boyMain.icon.GetComponent<Icon>().Loadicon("0");
            boyEnamy.CreateIcon();
            yield return new WaitForSeconds(.1f);
            boyEnamy.icon.GetComponent<Icon>().Loadicon("het");
            enamy2.amin.enabled = true;
            enamy3.amin.enabled = true;
            enamy2.amin.SetTrigger("idie");
            enamy3.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1.5f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(.5f);
            enamy2.amin.enabled = true;
            enamy2.Run(false);
            // State 5 waits for enamy2 to reach tagetRunUp, while DelayEnd turns the actors
            // alongside.
            check = 5;
            StartCoroutine(DelayEnd());
        }
        if(check==6)
        {
            enamy2.amin.SetFloat("Blend", 2);
            // Snaps enamy2's animated x to 0.4 right of tagetRunUp, keeping its y and z.
            enamy2.amin.transform.position = new Vector3(tagetRunUp.position.x+.4f,enamy2.amin.transform.position.y,enamy2.amin.transform.position.z);
            Debug.Log("cccc");
        }
        
        if(check==7)
        {
            enamy2.OnWaking(false);
            yield return new WaitForSeconds(.2f);
            enamy2.amin.SetFloat("Blend", 8);
            enamy2.amin.SetTrigger("jump");
            yield return new WaitForSeconds(.5f);
            boyMain.amin.SetFloat("Blend", 0.25f);
            boyMain.amin.SetTrigger("kick");
           
            yield return new WaitForSeconds(.45f);
            // Time returns to normal just before impact, so the 0.16 s wait after it is unscaled.
            Time.timeScale = 1;
            yield return new WaitForSeconds(.16f);
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            SoundManager.instance.hitFight.Play();
            enamy2.GetComponent<CapsuleCollider2D>().enabled = false;
            // Both fighters' colliders go off together here.
            boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
            enamy2.BackPlayerToPosAminXY();
            enamy2.Ondie();
            enamy2.transform.GetChild(2).transform.localPosition = new Vector3(.074f,.706f,0);
            enamy2.transform.GetChild(2).transform.eulerAngles = new Vector3(0, 0, 4);
            enamy2.OnDieFocore2D(new Vector2(30, 15));
            yield return new WaitForSeconds(1.5f);
            enamy3.CreateIcon();
            yield return new WaitForSeconds(.1f);
            enamy3.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(2f);
            boyEnamy.amin.SetFloat("Blend", 1);
            enamy3.amin.SetFloat("Blend", 1);
            boyEnamy.Turning(90);
            enamy3.icon.GetComponent<Icon>().Loadicon("cuoi");
            boyEnamy.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1f);
            boyEnamy.icon.GetComponent<Icon>().MakeText("Run behind him");
            yield return new WaitForSeconds(1f);
            enamy3.icon.GetComponent<Icon>().MakeText("OK");
            yield return new WaitForSeconds(1f);
            enamy3.icon.GetComponent<Icon>().Loadicon("nheomat");
            boyEnamy.icon.GetComponent<Icon>().Loadicon("nheomat");
            yield return new WaitForSeconds(1f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(1f);
            enamy3.amin.enabled = true;
            enamy3.amin.SetFloat("Blend", 1);
            enamy3.Run(true);
            yield return new WaitForSeconds(1.5f);
            boyEnamy.amin.SetFloat("Blend", 0.25f);
            boyEnamy.icon.GetComponent<Icon>().MakeText("Come here ...");
            yield return new WaitForSeconds(.5f);
            boyMain.amin.SetFloat("Blend", 0);
            boyMain.OnWaking(true);
            // State 8 lets Update wait until boyMain's x is within 1 of tagetFight.
            check = 8;
        }
        if(check==9)
        {
            boyMain.amin.SetFloat("Blend", 0.25f);
            boyMain.amin.SetTrigger("idie");
            boyMain.icon.GetComponent<Icon>().MakeText("Come here ...");
            yield return new WaitForSeconds(1f);
            // Ends the DelayStart chain by handing control to the UI.
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }

    /// <summary>
    /// Started from the end of state 4: after 0.5 s it turns boyEnamy and starts boyMain walking,
    /// then after 2.3 s more sets boyMain idle facing 90.
    /// </summary>
    IEnumerator DelayEnd()
    {
        boyMain.amin.transform.Translate(0, 0.1f, 0);
        yield return new WaitForSeconds(.5f);
        boyEnamy.amin.SetFloat("Blend", 1);
        boyEnamy.Turning(180);
        boyMain.amin.SetFloat("Blend", 0);
        boyMain.OnWaking(false);
        yield return new WaitForSeconds(2.3f);
        boyMain.amin.SetTrigger("idie");
        boyMain.Turning(90);
    }
    /// <summary>
    /// Starts DelayPlay1, which acts only when check is 9 or 11 and otherwise just yields one
    /// frame.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay1());
    }
    IEnumerator DelayPlay1()
    {
        if(check==9)
        {
            // Puts enamy3 8 units left of boyMain; e.g. boyMain at x=5 puts enamy3 at x=-3, and
            // Update switches to 11 once enamy3 reaches x ≥ 3.5 (5 − 1.5).
            enamy3.amin.transform.position = new Vector3(boyMain.amin.transform.position.x-8,boyMain.amin.transform.position.y,
                boyMain.amin.transform.position.z);
            enamy3.amin.SetFloat("Blend", .75f);
            enamy3.amin.SetTrigger("walking");
            enamy3.icon.GetComponent<Icon>().Loadicon("0");
            check = 10;
        }
        if(check==11)
        {
            // enamy3 freezes while its icon shows, then jumps at boyMain, who dies with the same
            // (20, 10) knock-back as enamy1.
            enamy3.amin.enabled = false;
            enamy3.icon.GetComponent<Icon>().Loadicon("hey");
            yield return new WaitForSeconds(1f);
            boyMain.Turning(-90);
            boyMain.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(.3f);
            enamy3.amin.enabled = true;
            enamy3.Turning(0);
            enamy3.amin.SetFloat("Blend", 7);
            enamy3.amin.transform.Translate(new Vector3(0,.25f,0));
            enamy3.amin.SetTrigger("jump");
            yield return new WaitForSeconds(.35f);
            SoundManager.instance.hitFight.Play();
            boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
            boyMain.BackPlayerToPosAminXY();
            boyMain.Ondie();
            boyMain.transform.GetChild(2).transform.localPosition = new Vector3(.15f,.87f,0);
            boyMain.OnDieFocore2D(new Vector2(20,10));
            boyEnamy.icon.GetComponent<Icon>().Loadicon("cuoi");
            enamy3.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(2f);
            enamy3.amin.SetFloat("Blend", 2);
            boyEnamy.amin.SetFloat("Blend", 2);
        }
        yield return null;
    }

    /// <summary>
    /// Separate sequence keyed on the same check values 7, 9, 11 and 13. Each of the first three
    /// blocks leaves check at the even value after it, so the sequence goes on only once check
    /// reaches the next odd value; Update also reacts to 8 and 10, so these blocks move Update into
    /// those states too.
    /// </summary>
    public IEnumerator DelayPlay()
    {
       
        if(check==7)
        {
            
            yield return new WaitForSeconds(1f);
            boyMain.Run(true);
            check = 8;
            checkNem = 1;
            yield return new WaitForSeconds(.2f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(.3f);
            checkNem = 2;
            // Gives the Rigidbody2D on enamy1's child 2, first child, a velocity of 30 up and 30
            // to the left.
            enamy1.transform.GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 30);
        }
        if(check==9)
        {
            boyMain.amin.SetFloat("Blend", 9);
            boyMain.amin.SetTrigger("jump");
            boyMain.Turning(90);
            yield return new WaitForSeconds(.4f);
            // Twenty steps of 0.01 s, each moving (0.11, −0.161), shift boyMain by (2.2, −3.22) in
            // total.
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(.01f);
                boyMain.transform.Translate(.11f, -.161f, 0);
                
            }
            check = 10;
        }
        
        if(check==11)
        {
            boyEnamy.icon.GetComponent<Icon>().Loadicon("0");
            boyEnamy.amin.SetFloat("Blend", 10);
            boyEnamy.Turning(90);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(.1f);
            boyEnamy.transform.Translate(0,.4f,0);
            yield return new WaitForSeconds(.7f);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 8);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(.2f);
            // The two waits add up to 0.8 s before boyMain's jump.
            yield return new WaitForSeconds(.6f);
            boyMain.amin.SetFloat("Blend", 10);
            boyMain.Turning(-90);
            boyMain.transform.Translate(0, .4f, 0);
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            boyMain.transform.Translate(0,.2f,0);
            boyMain.amin.SetFloat("Blend", 1);
            boyMain.Turning(90);
            
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(.5f);
            boyEnamy.transform.Translate(0, .4f, 0);
            boyEnamy.Turning(90);
            boyEnamy.amin.SetFloat("Blend", 3);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            boyMain.OnWaking(true);
            yield return new WaitForSeconds(1f);
            yield return new WaitForSeconds(.5f);
            boyEnamy.Turning(180);
            boyMain.Turning(0f);
            boyMain.amin.SetFloat("Blend", 0);
            boyMain.Run(true);
            // Leaves check at 12; the next block runs only when check is 13.
            check = 12;
        }
        if(check==13)
        {
            boyEnamy.amin.SetFloat("Blend", 7);
            boyEnamy.amin.transform.Translate(0, 0.2f, 0);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(.32f);
            SoundManager.instance.hitFight.Play();
            boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
            boyMain.BackPlayerToPosAminXY();
            boyMain.transform.GetChild(2).transform.localPosition = new Vector3(.0f, 1f, 0);
            boyMain.Ondie();
            // A purely horizontal push of −40, unlike the upward knock-backs used elsewhere.
            boyMain.OnDieFocore2D(new Vector2(-40, 0));
        }
    }

    IEnumerator Nem()
    {
       
        yield return 0;
    }
    void FixedUpdate()
    {
        if(checkNem==1)
        {
            
        }
    }

    /// <summary>
    /// Conditions are separate ifs checked in order, so if the next target is already met when a
    /// state is entered, that transition can also fire in the same frame. Every test uses the
    /// animated child's position, not the root's, and each transition starts a new coroutine.
    /// </summary>
    void Update()
    {
        if(check==1)
        {
            if(boyEnamy.amin.transform.position.x<=tagetStopWalk.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2 )
        {
            if(enamy1.amin.transform.position.x<=tagetRunUp.position.x)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if(check==3 )
        {
            // 0.1 tolerance: with tagetFight at y=2 this fires once the enemy's y reaches 1.9.
            if(enamy1.amin.transform.position.y>=tagetFight.position.y-.1f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if(check==5)
        {
            if(enamy2.amin.transform.position.x<=tagetRunUp.position.x)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if(check==6 )
        {
            if(enamy2.amin.transform.position.y>=tagetFight.position.y-.1f)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if(check==8)
        {
            if(boyMain.amin.transform.position.x>=tagetFight.position.x-1f)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if(check==10)
        {
            // Unlike the other transitions, state 11 runs DelayPlay1 instead of DelayStart.
            if(enamy3.amin.transform.position.x>=boyMain.amin.transform.position.x-1.5f)
            {
                check = 11;
                StartCoroutine(DelayPlay1());
            }
        }
    }
}

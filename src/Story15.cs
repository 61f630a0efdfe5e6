/*
 * Runs a scripted scene as a state machine. The integer check selects the active stage. Update
 * polls the x positions of the three Playerlv3 characters, and of the camera, against marker
 * transforms and advances check when a test passes. Coroutines carry out the timed steps of a
 * stage. A second counter, nem, tracks what tui follows and the flight of postDich, while
 * checkTrom watches enamyTrom's last stage alongside check. Stage 4 has no Update case, so the
 * scene holds there until Play is called from outside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story15 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; a Story15 that awakes later replaces it.
    /// </summary>
    public static Story15 instance;

    public Playerlv3 enamyTrom;
    public Playerlv3 enamyGirl;
    public Playerlv3 enamyDuoi;
    /// <summary>
    /// Reference x for stages 0 to 3: enamyGirl passing left of it, enamyDuoi passing x-2, then
    /// enamyTrom passing left of x+6 and x+1.
    /// </summary>
    public Transform postGhe;
    public Transform postRunCheck;
    public Transform postRunCheck1;
    public Transform postRunCheck3;
    public Transform postRunCheck4;
    public Transform postRunCheck5;
    public Transform postUpCheck6;
    public Transform postDownCheck7;
    public Transform postLeoCheck8;
    /// <summary>
    /// Moved at runtime: it follows enamyDuoi's left hand while nem is 1, then DelayNem gives it a
    /// Rigidbody2D, and its x is compared with enamyTrom's.
    /// </summary>
    public Transform postDich;

    /// <summary>
    /// Follows a hand bone each frame: enamyGirl's right hand at stage 0, enamyTrom's left hand
    /// from stage 4 until nem reaches 3, then enamyDuoi's or enamyGirl's left hand for nem 4 and 5.
    /// </summary>
    public GameObject tui;

    /// <summary>
    /// Current stage. Update sets most values when a position test passes, DelayPlay sets 5 and 11,
    /// and DelayWaiting sets 17 and 26. Stages 16, 25 and 30 have no Update case and idle.
    /// </summary>
    public int check;
    /// <summary>
    /// 0 until stage 22 ends, 1 while waiting for enamyTrom to pass postLeoCheck8, then 2. It is
    /// tested every frame, independently of check.
    /// </summary>
    public int checkTrom;

    public GameObject sound;
    public GameObject sound1;

    /// <summary>
    /// Position of tui's first child when it is knocked off at nem 3, used to put it back at stage
    /// 28.
    /// </summary>
    private Vector3 postTui;
    /// <summary>
    /// 0 at first, 1 while postDich follows enamyDuoi's hand, 2 once postDich is launched, 3 after
    /// it reaches enamyTrom, then 4 and 5 while tui follows enamyDuoi and then enamyGirl.
    /// </summary>
    private int nem;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // timeScale is global, so every WaitForSeconds and Time.deltaTime below is scaled: a 1 s
        // wait lasts about 0.67 real seconds.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// Runs the timed step for the current check. Start calls it with the inspector value, and
    /// Update calls it after setting check to 1, 2 or 4. Each if reads check after any earlier
    /// wait, so it sees the value current at that moment.
    /// </summary>
    public IEnumerator DelayStart()
    {
        


        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            enamyGirl.amin.SetFloat("Blend", 0.125f);
            enamyGirl.OnWaking(false);

            enamyDuoi.OnWaking(true);
            // enamyTrom's animator object stays hidden until stage 2 turns it back on.
            enamyTrom.amin.gameObject.SetActive(false);
            enamyGirl.IsGirl(true);
        }
        if (check == 1)
        {
            enamyGirl.Turning(180);
            enamyGirl.amin.SetFloat("Blend", 0.5f);
            enamyGirl.amin.SetTrigger("sitdown");
        // At stage 1 tui stops following a hand and is placed at a fixed world position.
        tui.transform.position = new  Vector3(0.274f, 1.917f, 0f);
        }
        if (check == 2)
        {
            enamyDuoi.Turning(180);
            enamyDuoi.amin.SetTrigger("idie");
            enamyTrom.amin.gameObject.SetActive(true);
            enamyTrom.OnWaking(false);
            enamyTrom.CreateIcon();
        }
        if (check == 4)
        {
            enamyTrom.Turning(90);
            yield return new WaitForSeconds(1f);
            enamyDuoi.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyDuoi.amin.SetFloat("Blend", 0.28f);
            enamyTrom.Run(true);
            enamyTrom.Run(true);
            enamyTrom.amin.SetFloat("Blend", 0f);
            enamyDuoi.Turning(90);
            // The animators are then disabled one after another, which freezes the characters
            // until DelayPlay enables them again.
            enamyDuoi.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(0.5f);
            enamyTrom.amin.enabled = false;
     
            yield return new WaitForSeconds(0.5f);
            enamyDuoi.amin.enabled = false;
            enamyGirl.amin.enabled = false;

            yield return new WaitForSeconds(1.5f);
            // The waits in this branch add up to 3.6 s of scaled time (1 + 0.1 + 0.5 + 0.5 + 1.5),
            // about 2.4 real seconds, before the UI is notified.
            Uimanager.instance.OnOnCompleteStartStory();

            sound.SetActive(false);
        }
    }

    /// <summary>
    /// sound1 is turned on whatever the stage, but DelayPlay only acts when check is 4 or 10.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
        sound1.SetActive(true);
    }    


    /// <summary>
    /// At stage 4 it enables the animators and sets the characters running, reaching 5 after 2.55 s
    /// scaled. At stage 10, called from Update, it stops enamyGirl and moves to 11 after 1 s, which
    /// starts a camera pan.
    /// </summary>
    public IEnumerator DelayPlay()
    {
     
        if (check == 4)
        {
            yield return new WaitForSeconds(1.5f);
            enamyDuoi.icon.GetComponent<Icon>().Loadicon("0");
            enamyTrom.icon.GetComponent<Icon>().Loadicon("0");
            enamyGirl.CreateIcon();
            yield return new WaitForSeconds(0.05f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("het");
            enamyDuoi.amin.enabled = true;
            enamyGirl.amin.enabled = true;
            enamyTrom.amin.enabled = true;
            enamyDuoi.amin.SetFloat("Blend", 0);
            enamyDuoi.amin.SetFloat("Blend", 0);

            enamyDuoi.Run(true);
            yield return new WaitForSeconds(1f);
            enamyGirl.amin.SetFloat("Blend", 1);
            enamyGirl.Run(true);
            // enamyGirl's animation runs at 85% speed from here on; this script never sets it
            // back.
            enamyGirl.amin.speed = 0.85f;
            // Set only after the waits, so Update's stage-5 test starts once everyone is moving.
            check = 5;
        }
        if (check == 10)
        {
            enamyGirl.amin.SetFloat("Blend", 0.28f);
            enamyGirl.amin.SetTrigger("idie");
            enamyGirl.icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(1f);
            check = 11;
        }
    }    

    // Update is called once per frame
    void Update()
    {
        if (check == 0)
        {

            tui.transform.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            // Once enamyGirl is left of postGhe, stage 1 begins and DelayStart seats her.
            if (enamyGirl.amin.transform.position.x < postGhe.position.x)
            {
                check = 1;

                StartCoroutine(DelayStart());
            }
            
        }

        if (check == 1)
        {
          

            if (enamyDuoi.amin.transform.position.x > postGhe.position.x - 2)
            {
                check = 2;
                StartCoroutine(DelayStart());

            }
        }
        if (check == 2)
        {
           
            if (enamyTrom.amin.transform.position.x < postGhe.position.x + 6)
            {
                check = 3;
                enamyTrom.amin.SetFloat("Blend", 0.75f);
                enamyTrom.icon.GetComponent<Icon>().Loadicon("liec");

            }
        }
        // Tested before the stage-3 block, so on the frame check becomes 4 tui starts following
        // enamyTrom's hand only from the next frame. Following stops once nem reaches 3.
        if (check >= 4 && nem < 3)
        {
            tui.transform.position = enamyTrom.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }    
        if (check == 3)
        {
       
            if (enamyTrom.amin.transform.position.x < postGhe.position.x + 1)
            {
                check = 4;
                
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
        
            if (enamyGirl.amin.transform.position.x > postRunCheck.position.x)
            {
                check = 6;
                // Both runners jump straight to the state "chay15" instead of going through a
                // parameter.
                enamyTrom.amin.Play("chay15");
                enamyDuoi.amin.Play("chay15");
            }
        }
        if (check == 6)
        {

            // Translate moves along the camera's own x at 60 units per scaled second. When it
            // passes 7 units ahead of enamyTrom it is clamped to exactly that x, which removes the
            // overshoot of the last frame.
            CameraManager.instance.transform.Translate(60 * Time.deltaTime, 0, 0);

            if (CameraManager.instance.transform.position.x >= enamyTrom.amin.transform.position.x + 7)
            {
                check = 7;
                CameraManager.instance.transform.position= new Vector3(enamyTrom.amin.transform.position.x + 7, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if (check == 7)
        {
     

            if (enamyTrom.amin.transform.position.x > postRunCheck1.position.x)
            {
                check = 8;
                // 15check is held at 1 for 0.3 s of scaled time and then reset by DelayAni. Stages
                // 7 to 9 fire in turn as enamyTrom, enamyDuoi and enamyGirl cross postRunCheck1.
                enamyTrom.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyTrom));
            }
        }

        if (check == 8)
        {

            if (enamyDuoi.amin.transform.position.x > postRunCheck1.position.x)
            {
                check = 9;
                enamyDuoi.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyDuoi));
            }
        }
        if (check == 9)
        {

            if (enamyGirl.amin.transform.position.x > postRunCheck1.position.x)
            {
                check = 10;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 12)
        {
    

            if (enamyTrom.amin.transform.position.x > postRunCheck3.position.x)
            {
                check = 13;
                enamyTrom.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyTrom));
            }
        }
        if (check == 13)
        {
  

            if (enamyDuoi.amin.transform.position.x > postRunCheck3.position.x)
            {
                check = 14;
                enamyDuoi.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyDuoi));
            }
        }
        if (check == 14)
        {


            if (enamyTrom.amin.transform.position.x > postRunCheck4.position.x)
            {
                check = 15;
                enamyTrom.amin.SetInteger("15check", 2);
                StartCoroutine(DelayAni(enamyTrom));
            }
        }
        if (check == 15)
        {
   

            // enamyDuoi triggers one unit before postRunCheck4 and gets value 3, where enamyTrom
            // got 2.
            if (enamyDuoi.amin.transform.position.x > postRunCheck4.position.x - 1)
            {
                check = 16;
                enamyDuoi.amin.SetInteger("15check", 3);
                StartCoroutine(DelayAni(enamyDuoi));


                // Stage 16 has no Update case; after 3 s scaled, DelayWaiting sets 17, which
                // starts the pan toward postRunCheck5.
                StartCoroutine(DelayWaiting(3f, 17));
            }
        }
        if (check == 18)
        {
          

            // The offsets (0.6 here, 0.4 for enamyDuoi) make each character trigger slightly
            // before the marker.
            if (enamyTrom.amin.transform.position.x > postRunCheck5.position.x - 0.6f)
            {
                check = 19;
                enamyTrom.amin.SetInteger("15check", 4);
                StartCoroutine(DelayAni(enamyTrom));
            }
        } 
        if (check == 19)
        {
         
            if (enamyDuoi.amin.transform.position.x > postRunCheck5.position.x - 0.4f)
            {
                check = 20;
                enamyDuoi.amin.SetInteger("15check", 4);
                StartCoroutine(DelayAni(enamyDuoi));
            }
        }
        if (check == 20)
        {
    

            if (enamyTrom.amin.transform.position.x > postUpCheck6.position.x )
            {
                check = 21;
                enamyTrom.Turning(0);
                // No DelayAni follows, so 15check stays 5 until stage 22 or 23 sets it to 0.
                enamyTrom.amin.SetInteger("15check", 5);
            }
        }
        if (check == 21)
        {
            if (enamyDuoi.amin.transform.position.x > postUpCheck6.position.x)
            {
                check = 22;
                enamyDuoi.Turning(0);
                enamyDuoi.amin.SetInteger("15check", 5);
            }
        }

        if (check == 22)
        {
            if (enamyTrom.amin.transform.position.x > postDownCheck7.position.x)
            {
                check = 23;
                enamyTrom.Turning(90);

                enamyTrom.amin.SetInteger("15check", 0);
         
                // check moves on to enamyDuoi's stages while checkTrom watches enamyTrom
                // separately against postLeoCheck8.
                checkTrom = 1;
            }
        }
        if (check == 23)
        {
            if (enamyDuoi.amin.transform.position.x > postDownCheck7.position.x)
            {
                check = 24;
                enamyDuoi.Turning(90);

                enamyDuoi.amin.SetInteger("15check", 0);
            }
        }
        if (checkTrom == 1)
        {
            if(enamyTrom.amin.transform.position.x  > postLeoCheck8.position.x)
            {
                checkTrom = 2;
                Debug.Log("cccccc");
                enamyTrom.amin.SetInteger("15check", 6);

                StartCoroutine(DelayAni(enamyTrom));
            }    
        }    
        if (check == 24)
        {
            if (enamyDuoi.amin.transform.position.x > postLeoCheck8.position.x)
            {
                check = 25;
       

                enamyDuoi.amin.SetInteger("15check", 6);
                StartCoroutine(DelayAni(enamyDuoi));


                // Stage 25 idles until DelayWaiting sets 26 after 1.5 s scaled, which starts the
                // pan toward postDich.
                StartCoroutine(DelayWaiting(1.5f, 26));
            }
        }
     

        if (check == 11)
        {

            // Pans at 100 units per scaled second and is clamped at postRunCheck3.x + 10, which
            // opens stage 12.
            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);

            if (CameraManager.instance.transform.position.x >= postRunCheck3.position.x + 10)
            {
                check = 12;
                CameraManager.instance.transform.position = new Vector3(postRunCheck3.position.x + 10, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }

        if (check == 17)
        {

            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);

            if (CameraManager.instance.transform.position.x >= postRunCheck5.position.x + 10)
            {

                check = 18;
                // enamyDuoi is shifted 9 units back along its own x. FixPosition then moves both
                // animator objects onto postRunCheck5's y with z 0, keeping their x.
                enamyDuoi.transform.Translate(-9f, 0, 0);
                FixPosition(enamyDuoi);
                FixPosition(enamyTrom);
                CameraManager.instance.transform.position = new Vector3(postRunCheck5.position.x + 10, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if (check == 26)
        {

            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);

            if (CameraManager.instance.transform.position.x >= postDich.position.x + 6)
            {                
                check = 27;

                // enamyTrom is shifted 10 units back along its own x, which sets the distance
                // postDich later has to fly.
                enamyTrom.transform.Translate(-10, 0, 0);
                CameraManager.instance.transform.position = new Vector3(postDich.position.x + 6, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }    
        // Tested before stage 27, so postDich starts following enamyDuoi's hand on the frame after
        // nem becomes 1, and stops once DelayNem sets nem to 2.
        if(nem == 1)
        {
            postDich.position = enamyDuoi.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }  
        if (check == 27)
        {
            if(enamyDuoi.amin.transform.position.x > postDich.position.x)
            {
                check = 28;
                nem = 1;

                enamyDuoi.amin.SetInteger("15check", 7);
                StartCoroutine(DelayAni(enamyDuoi));
                StartCoroutine (DelayNem());
            }    
        }

        if (nem == 2)
        {
            // When the flying postDich comes within 0.2 of enamyTrom's x it bounces back at (3,
            // 5). tui's first child gets its own Rigidbody2D and flies up-left spinning, and
            // enamyTrom dies. Setting nem to 3 stops tui following enamyTrom.
            if(postDich.position.x >= enamyTrom.amin.transform.position.x - 0.2)
            {
                nem = 3;
                // Saved before physics moves the child, so stage 28 can put it back.
                postTui = tui.transform.GetChild(0).position;
                postDich.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(3,5);
                tui.gameObject.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
                tui.gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-2, 4);
                tui.gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().angularVelocity = -500;
                enamyTrom.amin.SetTrigger("die");

                SoundManager.instance.hitFight.Play();
                enamyTrom.Ondie();
            }    
        }    
        if (nem == 4)
        {
            tui.transform.position = enamyDuoi.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;

        }
        if (nem == 5)
        {
            tui.transform.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;

        }
        if (check == 28)
        {
            // Fires when enamyDuoi passes the fallen child. The child is returned to postTui with
            // zero rotation and loses its Rigidbody2D, so it moves with tui again.
            if(enamyDuoi.amin.transform.position.x > tui.gameObject.transform.GetChild(0).position.x)
            {
                check = 29;

                nem = 4;
                enamyDuoi.Turning(-90);

                enamyDuoi.amin.SetInteger("15check", 8);


                // enamyGirl is placed 18 units behind enamyDuoi: with enamyDuoi at x 50 she starts
                // at 32, and stage 29 ends when she passes 48.
                enamyGirl.amin.transform.position = new Vector3(enamyDuoi.amin.transform.position.x - 18, enamyDuoi.amin.transform.position.y, enamyGirl.amin.transform.position.z);
           
                enamyGirl.amin.SetFloat("Blend", 1f);
                enamyGirl.Run(true);

                tui.transform.GetChild(0).position = postTui;
                tui.transform.GetChild(0).transform.eulerAngles = new Vector3(0,0,0);
                Destroy(tui.gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>());

            }    
        }    
        if(check == 29)
        {
            if(enamyGirl.amin.transform.position.x > enamyDuoi.amin.transform.position.x - 2)
            {
                check = 30;

                nem = 5;

                StartCoroutine(End());
            }    
        }    
    }

    /// <summary>
    /// Freezes enamyDuoi for 3 s of scaled time while enamyGirl greets him, then enables him again.
    /// check stays 30, which Update does not handle, so the scene ends there.
    /// </summary>
    IEnumerator End()
    {
        enamyGirl.amin.SetFloat("Blend", 0f);
        enamyGirl.amin.SetTrigger("idie");

        enamyDuoi.amin.enabled = false;
        yield return new WaitForSeconds(1f);
        enamyGirl.amin.SetTrigger("hello");
        enamyGirl.icon.GetComponent<Icon>().Loadicon("loveone");
        enamyDuoi.icon.GetComponent<Icon>().Loadicon("cuoi");
        yield return new WaitForSeconds(2f);
        enamyDuoi.amin.enabled = true;

        enamyGirl.OnWaking(false);
    }

    /// <summary>
    /// One scaled second after stage 27 fires, postDich gets a Rigidbody2D and is launched right at
    /// (25, 2) spinning at 500 degrees per second. nem 2 lets Update watch it reach enamyTrom.
    /// </summary>
    private IEnumerator DelayNem()
    {
        yield return new WaitForSeconds(1f);
        nem = 2;
        postDich.gameObject.AddComponent<Rigidbody2D>();
        postDich.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(25, 2);
        postDich.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 500;
    }    




    /// <summary>
    /// Sets check after the delay, whatever value it holds by then.
    /// </summary>
    private IEnumerator DelayWaiting(float timeDelay , int valueChange)
    {
        yield return new WaitForSeconds(timeDelay);
        check = valueChange;
    }    

    private void LateUpdate()
    {
      

    }

    /// <summary>
    /// After 0.3 s of scaled time it resets 15check to 0, overwriting any value set on that
    /// animator in the meantime.
    /// </summary>
    private IEnumerator DelayAni(Playerlv3 enamy)
    {
        yield return new WaitForSeconds(0.3f);
        enamy.amin.SetInteger("15check", 0);
    }    

    /// <summary>
    /// Keeps the animator object's x, takes y from postRunCheck5 and sets z to 0.
    /// </summary>
    public void FixPosition(Playerlv3 enamy)
    {
        enamy.amin.transform.position = new Vector3(enamy.amin.transform.position.x, postRunCheck5.position.y,0);
    }    
}

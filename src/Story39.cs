/*
 * Runs a scripted fight sequence as a state machine on the public field check, which goes from 0
 * to 13. Each frame, Update compares x positions, mostly of child 1 of a character's animated
 * model. When a threshold is crossed it advances check, and for steps 2, 4, 6, 8 and 11 it
 * restarts DelayStart, whose block for that step plays timed animations and sounds and usually
 * moves check on by one. Steps 2, 4 and 13 have no Update branch, so they wait on their coroutine.
 * At step 11 DelayStart reports the opening complete and stops, and Play must be called to run
 * DelayPlay, which leads to steps 12 and 13.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story39 : MonoBehaviour
{
    /// <summary>
    /// Static access point, set in Awake; a second instance would overwrite it.
    /// </summary>
    public static Story39 instance;
    /// <summary>
    /// Start runs DelayStart with whatever value this holds, so only 0 begins the sequence from its
    /// first block.
    /// </summary>
    public int check;
    public Playerlv3 boyMain;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public Playerlv3 enamy3;
    public GameObject enamy4;
    public GameObject sword;
    public GameObject swordPlayer;
    public GameObject sound;
    public GameObject chotCau;

    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            // Removes enamy4's 2D body so no 2D physics acts on it until DelayPlay adds a new
            // Rigidbody2D at step 11.
            Destroy(enamy4.GetComponent<Rigidbody2D>());
            yield return new WaitForSeconds(0.4f);
            boyMain.Turning(90);
            boyMain.amin.Play("walking20");
            yield return new WaitForSeconds(1f);
            enamy1.Turning(-90);
            enamy1.amin.Play("Run 20");
        }
        // Reached once the boy is within 3.5 of enamy1. Check stays 2 through the 0.8 s of waits,
        // so Update does nothing meanwhile; setting 3 then starts the distance test against
        // enamy2.
        if (check == 2)
        {
            boyMain.Turning(0);
            boyMain.amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.4f);
            boyMain.transform.Translate(0, 0.3f, 0);
            SoundManager.instance.hitFight.Play();
            enamy1.Ondie();
            enamy1.OnDieFocore3D(new Vector3(0f, 0f, 0f));
            enamy1.ShowDP3D();
            enamy1.OnDieFocore3DTaget(new Vector3(100f, 100f, 0f),9);
            yield return new WaitForSeconds(0.4f);
            boyMain.Turning(90);
            boyMain.amin.SetTrigger("run");
            check = 3;
        }
        // Three hit sounds at 0.7, 1.5 and 2.85 s, then enamy2 dies; check becomes 5 only after
        // 4.85 s in total.
        if (check == 4)
        {
            boyMain.amin.SetInteger("check", 2);
            enamy2.amin.SetInteger("check",3);
            yield return new WaitForSeconds(0.7f);
            boyMain.transform.Translate(0, 0.1f, 0);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.8f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1.35f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy2.Ondie();
            enamy2.OnDieFocore3D(new Vector3(0f, 0f, 0f));
            boyMain.amin.SetInteger("check",0);
            boyMain.amin.SetTrigger("run");
            yield return new WaitForSeconds(1f);
            check = 5;
        }
        // Only starts enamy3 walking; check stays 6 and Update's branch moves it on.
        if(check == 6)
        {
            enamy3.Turning(-90f);
            enamy3.amin.SetFloat("Blend", 4f);
            enamy3.amin.Play("walking20");
        }
        if(check == 8)
        {
            boyMain.amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.sword.Play();
            enamy3.Ondie();
            enamy3.OnDieFocore3D(new Vector3(0f, 0f, 0f));
            enamy3.ShowDP3D();
            // Gives the first child of sword a 3D Rigidbody and detaches it, so it stops following
            // sword, which Update keeps snapping to enamy3's hand while check is 8.
            sword.transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
            sword.transform.GetChild(0).transform.SetParent(null);
            boyMain.amin.SetInteger("check", 0);
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetTrigger("walking");
            yield return new WaitForSeconds(1f);
            boyMain.transform.Translate(0, 0.1f, 0);
            check = 9;
        }
        // Freezes the boy by disabling his Animator. Check stays 11, so Update keeps the sword on
        // his right hand until Play runs DelayPlay.
        if(check == 11)
        {
            boyMain.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }    
    }
    /// <summary>
    /// Has an effect only when check is 11 or 13; otherwise DelayPlay ends at once.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if(check == 11)
        {
            yield return new WaitForSeconds(1f);
            boyMain.amin.enabled=true;
            boyMain.amin.speed = 1.5f;
            boyMain.amin.SetInteger("check", 6);
            yield return new WaitForSeconds(0.15f);
            boyMain.transform.Translate(0, 0.2f, 0);
            // Halves enamy4's GetGun speed and enables moveGun for 0.35 s; the halved speed is
            // kept afterwards.
            enamy4.GetComponent<GetGun>().speed = enamy4.GetComponent<GetGun>().speed / 2;
            enamy4.GetComponent<GetGun>().moveGun = true;
            yield return new WaitForSeconds(0.35f);
            enamy4.GetComponent<GetGun>().moveGun=false;
            yield return new WaitForSeconds(0.45f);
            SoundManager.instance.sword.Play();
            // Re-adds the 2D body removed in DelayStart. Setting check to 12 right after makes
            // Update start flying swordPlayer toward enamy4 while this coroutine is still waiting.
            enamy4.AddComponent<Rigidbody2D>();
            chotCau.SetActive(false);
            check = 12;
            yield return new WaitForSeconds(1.5f);
            boyMain.amin.SetInteger("check",0);
            boyMain.Turning(-90);
            boyMain.amin.SetTrigger("walking");
        }    
        if(check == 13)
        {
            // Freezes the body added at step 11 while the death plays. Parenting swordPlayer to
            // child 1 of enamy4's model keeps the sword on it, and since Update has no branch for
            // 13, nothing repositions the sword afterwards.
            enamy4.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            swordPlayer.transform.SetParent(enamy4.GetComponent<Enamy>().amin.transform.GetChild(1));
            SoundManager.instance.sword.Play();
            enamy4.GetComponent<Enamy>().OnDie();
            enamy4.GetComponent<Enamy>().amin.Play("chetbay 1");
            enamy4.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetFloat("Blend",0f);
            boyMain.amin.SetInteger("check",0);
            boyMain.amin.SetTrigger("walking");
        }    
    }    
    void Update()
    {
        if(check == 0)
        {
            // Distances are compared along x only. For example, with enamy1's child at x 10, check
            // becomes 1 once the boy passes 4 and becomes 2 once he passes 6.5.
            Vector3 boymain = boyMain.amin.transform.GetChild(1).transform.position;
            if (boymain.x > enamy1.amin.transform.GetChild(1).transform.position.x - 6)
            {
                check = 1;
                enamy2.Turning(-90f);
                enamy2.amin.Play("Run 20");
            }    
        }
        if(check == 1)
        {
            Vector3 boymain = boyMain.amin.transform.GetChild(1).transform.position;
            if (boymain.x > enamy1.amin.transform.GetChild(1).transform.position.x -3.5f)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }    
        }
        if(check ==3)
        {
            Vector3 boymain = boyMain.amin.transform.GetChild(1).transform.position;
            if (boymain.x > enamy2.amin.transform.GetChild(1).transform.position.x - 2.4f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }    
        }
        if(check== 5)
        {
            // Pans the camera right at 30 units per second, about 0.5 per frame at 60 fps, until
            // its x reaches 28; the boy is not moved here.
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            Vector3 cam = CameraManager.instance.transform.position;
            if(cam.x >= 28f)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }    
        }
        if(check == 6)
        {
            // Copies the left-hand bone's world position and local rotation every frame, so the
            // sword tracks enamy3's hand while he walks.
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).localEulerAngles;

            Vector3 boymain = boyMain.amin.transform.GetChild(1).transform.position;
            // Passing swordPlayer's x switches the boy to the Blend 4 walk. From step 7 on,
            // swordPlayer is snapped to his right hand each frame.
            if(boymain.x > (swordPlayer.transform.position.x))
            {
                check = 7;
                boyMain.amin.SetFloat("Blend", 4);
                boyMain.amin.Play("walking20");
            }    
        }
        if(check == 7)
        {
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).localEulerAngles;
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;

            Vector3 boymain = boyMain.amin.transform.GetChild(1).transform.position;
            if(boymain.x > enamy3.amin.transform.GetChild(1).transform.position.x -3.5f)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }    
        }
        if(check == 8)
        {
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).localEulerAngles;
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;
        }    
        if(check == 9)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            Vector3 camera = CameraManager.instance.transform.position;
            // Second camera pan, to x 43. Step 10 starts no coroutine, only the distance test
            // below.
            if (camera.x >= 43)
            {
                check = 10;
            }
        }
        if(check == 10)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;
            Vector3 boymain = boyMain.amin.transform.GetChild(1).transform.position;
            // Triggers 13 units short of enamy4 in x, much farther than the earlier thresholds of
            // 6, 3.5 and 2.4.
            if(boymain.x > enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).transform.position.x -13)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }    
        }
        if(check == 11)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;
        }    
        // DelayPlay sets check to 12 once the pin is hidden; the sword then flies at 20 units per
        // second and switches to 13 within 0.8 units in x.
        if(check == 12)
        {
            swordPlayer.transform.position = Vector3.MoveTowards(swordPlayer.transform.position, enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).transform.position, 20 * Time.deltaTime);
            Vector3 postSword = swordPlayer.transform.position;
            if (postSword.x > enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).transform.position.x -0.8f)
            {
                check = 13;
                StartCoroutine(DelayPlay());
            }    
        }
    }    
}

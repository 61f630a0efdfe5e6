/*
 * Stages a two-enemy scene: both enemies swing on a timed loop that spawns a hit effect and sound
 * at two points. Later, Play drops a piece of wood under physics and kills enamy1. The integer
 * check is shared state between the coroutines and Update. It moves from 0 to 1 when the intro
 * ends, and to 2 when enamy1 dies, either by falling below checkDie or through Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story31 : MonoBehaviour
{
    /// <summary>
    /// Static handle to the most recently awakened instance, so other scripts can call Play.
    /// </summary>
    public static Story31 instance;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public GameObject sword;
    public GameObject sword1;
    public AudioSource sound;
    public GameObject efct;
    public GameObject wood1;
    public GameObject wood2;
    public Transform efctP1;
    public Transform efctP2;
    public Transform checkDie;
    /// <summary>
    /// Phase: 0 before the intro, 1 while Update watches for a fall, 2 once enamy1 is dead, which
    /// disarms Update.
    /// </summary>
    private int check;
    /// <summary>
    /// DelayPlay clears this to end the repeating Hit chains. A Hit already waiting still spawns
    /// one more effect before stopping.
    /// </summary>
    private bool iscall = true;
    private void Awake()
    {
        instance = this;
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Steps are 2 s, 0.5 s and 1 s apart, so enamy1 dies 3.5 s after Play. It dies with zero
    /// force, unlike the downward force used in Update.
    /// </summary>
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(2);
        // Adding a Rigidbody2D at runtime hands wood2 over to 2D physics from this point on.
        wood2.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(.5f);
        iscall = false;
        enamy2.amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        enamy1.ShowDP3D();
        enamy1.Ondie();
        enamy1.OnDieFocore3D(new Vector3(0f,0f,0f));
        check = 2;

    }

    public IEnumerator DelayStart()
    {
        
         // Timing from the start: enamy1 swings at 0.5 s, the first effect comes at 1.3 s, the
         // second at 1.8 s, and the UI is notified at 4.5 s.
         if(check==0)
        {
            enamy1.Turning(0);
            yield return new WaitForSeconds(.5f);
            enamy1.amin.Play("chem cay");
            StartCoroutine(Hit(.8f,efctP1));
            
            yield return new WaitForSeconds(.5f);
            StartCoroutine(Hit(.8f, efctP2));
            enamy2.amin.Play("chem cay");
            yield return new WaitForSeconds(3f);
            Uimanager.instance.OnOnCompleteStartStory();
           
            check = 1;

        }
        
        yield return new WaitForSeconds(0f);
      
    }
    /// <summary>
    /// Reschedules itself, so effects appear after time and then every 1.9 s (for example 0.8, 2.7,
    /// 4.6 s) until iscall turns false.
    /// </summary>
    IEnumerator Hit(float time,Transform tageton)
    {
        yield return new WaitForSeconds(time);
        SoundManager.instance.woodHit.Play();
        GameObject win = Instantiate(efct, tageton.transform.position, transform.rotation);
        win.SetActive(true);
        Destroy(win, 1);
        if(iscall)
        {
         StartCoroutine(Hit(1.9f,tageton));
        }
    }
    void Start()
    {
        // Parenting each sword to the right upper-arm bone makes it follow that arm's animation.
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightUpperArm));
        sword1.transform.SetParent(enamy2.amin.GetBoneTransform(HumanBodyBones.RightUpperArm));
        StartCoroutine(DelayStart());

    }
    void Update()
    {
        if (check == 1)
        {
           
            // Uses the world position of the animator's second child, which must exist.
            Vector3 a = enamy1.amin.transform.GetChild(1).transform.position;
            if (a.y < checkDie.position.y)
            {

               
                
                enamy1.ShowDP3D();
                SoundManager.instance.hitFight.Play();
                enamy1.Ondie();
                enamy1.OnDieFocore3D(new Vector3(0f, -10f, 0f));
                check = 2;
            }
        }

    }


}

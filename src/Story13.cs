/*
 * Start puts each sword on its enemy's right-hand bone, and DelayStart starts both enemies' swing
 * animation with repeating Hit effects, then reports the story start complete after 3 s. Play
 * later stops the hits, drops wood2 and wood1 by adding a Rigidbody2D to each, and sets check to
 * 1. From then on Update waits for enamy1's child to fall below checkDie and kills it once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story13 : MonoBehaviour
{

    public static Story13 instance;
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
    int check;
    /// <summary>
    /// Keeps each Hit loop rescheduling itself until Play clears it.
    /// </summary>
    private bool iscall = true;
    void Awake()
    {
        instance = this;
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(2f);
        wood2.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(.5f);
        iscall = false;
        enamy1.amin.SetTrigger("idie");
        yield return new WaitForSeconds(2f);
        wood1.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(.15f);
        enamy2.amin.SetTrigger("idie");
        enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
        check = 1;
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            enamy2.Turning(180);
            yield return new WaitForSeconds(.5f);
            enamy1.amin.Play("chem cay");
            StartCoroutine(Hit(.8f, efctP1));
            yield return new WaitForSeconds(.5f);
            StartCoroutine(Hit(.8f, efctP2));
            enamy2.amin.Play("chem cay");
            yield return new WaitForSeconds(3f);
            Uimanager.instance.OnOnCompleteStartStory();
            // Setting check to 1 here also arms the fall test in Update as soon as the intro ends,
            // not only after Play.
            check = 1;
        }
        yield return new WaitForSeconds(0f);
    }
    void Start()
    {
        // GetBoneTransform only finds bones on a humanoid rig; once parented, the swords follow
        // the hands.
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        sword1.transform.SetParent(enamy2.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }
    private void Update()
    {
        if(check ==1)
        {
            Vector3 pos = enamy1.amin.transform.GetChild(1).transform.position;
            if(pos.y < checkDie.position.y)
            {
                enamy1.ShowDP3D();
                SoundManager.instance.hitFight.Play();
                enamy1.Ondie();
                enamy1.OnDieFocore3D(new Vector3(0, -10, 0));
                // Setting check to 2 makes the death run only once.
                check = 2;
            }
        }
    }
    IEnumerator Hit(float time, Transform tageton)
    {


        yield return new WaitForSeconds(time);
        SoundManager.instance.woodHit.Play();
        GameObject a;
        a = Instantiate(efct, tageton.transform.position, transform.rotation);

        a.SetActive(true);
        Destroy(a, 1f);
        // The flag is read after spawning, so a loop that is already waiting when Play clears it
        // still fires one last hit; hits land at 0.8 s and then every 1.9 s (0.8, 2.7, 4.6 and so
        // on).
        if (iscall == true)
        {
            StartCoroutine(Hit(1.9f, tageton));
        }


    }
}

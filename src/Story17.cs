/*
 * Runs a short two-character cutscene. Start parents each sword to its character's right-hand bone
 * and starts DelayStart, which plays "chem cay" on both, starts a repeating Hit loop per effect
 * point, then reports to Uimanager and sets check to 1. Play drops the wood objects into physics
 * and ends the Hit loops through iscall. While check is 1, Update kills enamy1 once its second
 * child falls below checkDie.
 */
using System.Collections;
using UnityEngine;

public class Story17 : MonoBehaviour
{
    public static Story17 instance;

    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    int check;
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
    /// Each Hit reschedules itself only while this is true, so a wait already pending still fires
    /// once.
    /// </summary>
    bool iscall=true;

    void Awake()
    {
        instance = this;
    }

 
    private void Start()
    {
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        sword1.transform.SetParent(enamy2.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }

    private void Update()
    {
        if(check==1)
        {
            // check becomes 2 so the death calls run only once.
            if (enamy1.amin.transform.GetChild(1).transform.position.y < checkDie.position.y)
            {
                enamy1.ShowDP3D();
                SoundManager.instance.hitFight.Play();
                enamy1.Ondie();
                enamy1.OnDieFocore3D(new Vector3(0, -10, 0));
                check = 2;
            }
        }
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
        iscall=false;
        enamy2.amin.SetTrigger("idie");
        yield return new WaitForSeconds(.4f);

        wood1.AddComponent<Rigidbody2D>();

        yield return new WaitForSeconds(.3f);

        enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
        check = 1;

    }
    public IEnumerator DelayStart()
    {

        if (check == 0)
        {
            yield return new WaitForSeconds(0.5f);
            enamy1.amin.Play("chem cay");
            // Hits at efctP1 land at 1.3 s, then every 1.9 s; efctP2 starts at 1.8 s.
            StartCoroutine(Hit(0.8f,efctP1));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(Hit(0.8f,efctP2));
            enamy2.amin.Play("chem cay");

            yield return new WaitForSeconds(3f);
            Uimanager.instance.OnOnCompleteStartStory();
            check = 1;
        }
        yield return new WaitForSeconds(0f);
    }
    private IEnumerator Hit(float time,Transform tageton)
    {
        yield return new WaitForSeconds(time);

        {
            SoundManager.instance.woodHit.Play();
           // Each clone is destroyed after 1 s, so overlapping hits never pile up.
           GameObject  efctClone = Instantiate(efct, tageton.position, transform.rotation);
            efctClone.SetActive(true);
            Destroy(efctClone, 1f);

            if(iscall)
            StartCoroutine(Hit(1.9f,tageton));
        }
    }




}

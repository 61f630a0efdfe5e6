/*
 * A cutscene is run by a small state machine in check, which moves from -3 through 2. Update
 * measures the x gap between two characters and, at each threshold, moves check on and restarts
 * DelayStart. DelayStart runs only the block that matches check. An opening pair runs at each
 * other, pauses, then trades kicks. Next, two crowds spawn from the children of blackPost and
 * bluePost, each with a QuanDanhNhauCamGay attacker. Last, the main pair closes in and the story
 * completes through Uimanager. DelayPlay is a separate timed fight between the main pair, started
 * by Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story46 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it is only valid once this object has started.
    /// </summary>
    public static Story46 instance;
    public Transform blackPost;
    public Transform blackPost1;
    public Transform bluePost;
    public Material mtBlue;
    public Transform tagetActtack;
    public Playerlv3 black;
    public Playerlv3 blue;
    public Playerlv3 black0;
    public Playerlv3 blue0;
    public List<Playerlv3> blackList = new List<Playerlv3>();
    public List<Playerlv3> blackList1 = new List<Playerlv3>();
    public List<Playerlv3> blueList = new List<Playerlv3>();
    public GameObject bat;
    public GameObject batQuan;
    public GameObject batblue;
    private GameObject dan;
    private GameObject dan1;
    public Transform postTaget;
    public Transform postBack;
    /// <summary>
    /// -3 means opening setup, -2 means approach, -1 means clash, 0 means crowd, 1 means waiting
    /// for the main pair and 2 means finish.
    /// </summary>
    private int check=-3;
    private void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == -3)
        {
            // Each bat moves to the hand bone before parenting, so it keeps that world position
            // and then follows the hand.
            bat.transform.position = black0.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            batblue.transform.position = blue0.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            bat.transform.SetParent(black0.amin.GetBoneTransform(HumanBodyBones.RightHand));
            batblue.transform.SetParent(blue0.amin.GetBoneTransform(HumanBodyBones.RightHand));
            batQuan.transform.position = black.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            batQuan.transform.SetParent(black.amin.GetBoneTransform(HumanBodyBones.RightHand));
            blue0.ColorChange(mtBlue);
            blue0.Run(false);
            black0.Run(true);
        }
        if (check == -2)
        {
            blue0.amin.SetFloat("Blend", 1f);
            black0.amin.SetFloat("Blend", 1f);
            blue0.amin.SetTrigger("idie");
            black0.amin.SetTrigger("idie");
            // Both pause in idle for 2 s before running again. Update now waits for the gap to
            // fall under 1.5.
            yield return new WaitForSeconds(2f);
            blue0.amin.SetFloat("Blend", 0f);
            black0.amin.SetFloat("Blend", 0f);
            blue0.Run(false);
            black0.Run(true);
        } 
        if (check == -1)
        {
            blue0.amin.SetFloat("Blend", 0.75f);
            black0.amin.SetFloat("Blend", 0.75f);
            black0.Turning(0);
            blue0.Turning(180);
            blue0.amin.SetTrigger("kick");
            black0.amin.SetTrigger("kick");
            // The hit follows 0.95 s after the kick trigger, then both are pushed apart in
            // opposite x directions.
            yield return new WaitForSeconds(0.95f);
            SoundManager.instance.hitFight.Play();
            blue0.Ondie();
            black0.Ondie();
            blue0.ShowDP3D();
            black0.ShowDP3D();
            blue0.OnDieFocore3D(new Vector3(5, 0f, 0f));
            black0.OnDieFocore3D(new Vector3(-5, 0f, 0f));
            yield return new WaitForSeconds(1f);
            Destroy(blue0.gameObject, 5f);
            Destroy(black0.gameObject, 5f);
            // The blocks are tested in order within one run, so setting 0 here falls straight into
            // the crowd block below. Update has no case for 0, so nothing restarts it meanwhile.
            check = 0;
        }
        if (check == 0)
        {
            blackPost.gameObject.SetActive(true);
            bluePost.gameObject.SetActive(true);
            // Enumerating a Transform visits its direct children. Each one must carry a
            // CapsuleCollider2D and a Playerlv3, or the lines below fail. The lists keep growing,
            // so this block must run only once.
            foreach (Transform item in blackPost)
            {
                item.gameObject.SetActive(false);
                item.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blackList.Add(item.GetComponent<Playerlv3>());
            }
            foreach (Transform item in bluePost)
            {
                item.gameObject.SetActive(false);
                item.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blueList.Add(item.GetComponent<Playerlv3>());
            }
            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            StartCoroutine(MakeQuan(blackList, true));
            StartCoroutine(MakeQuan(blueList, false));
            // Both crowd coroutines run at the same time. 14 s covers their 0.3 s staggered
            // spawns, with a 2 s pause after the cheer stops before the main pair starts.
            yield return new WaitForSeconds(14f);
            SoundManager.instance.OnOffHooray();
            yield return new WaitForSeconds(2f);
            blue.ColorChange(mtBlue);
            black.Run(true);
            blue.Run(false);
            yield return new WaitForSeconds(0.5f);
            // This is set only after the main pair has run for 0.5 s, so Update's gap check for
            // stage 1 starts from a moving scene.
            check = 1;
        }
        if (check == 2)
        {
            black.amin.SetFloat("Blend", 1f);
            blue.amin.SetFloat("Blend", 1f);
            black.amin.SetTrigger("idie");
            blue.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }
    IEnumerator MakeQuanCuoi(List<Playerlv3> list)
    {
        // Random.Range(0, 5) gives 0 to 4. 2 maps to 0 and 1 maps to 3, so Blend is 0 or 3 each
        // with chance 2 in 5, and 4 with chance 1 in 5.
        int bl = 0;
        SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
        for (int i = 0; i < list.Count; i++)
        {
            list[i].gameObject.SetActive(true);
            list[i].gameObject.AddComponent<BackTaget>();
            list[i].gameObject.GetComponent<BackTaget>().postBack = postBack;
            list[i].gameObject.GetComponent<BackTaget>().postTaget = postTaget;
            list[i].Run(true);
            yield return new WaitForSeconds(0.3f);
            bl = Random.Range(0, 5);
            if (bl == 2)
            {
                bl = 0;
            }
            if(bl == 1)
            {
                bl = 3;
            }
            
            list[i].amin.SetFloat("Blend", bl);
        }
    }
    IEnumerator MakeQuan(List<Playerlv3> list, bool isBlack)
    {
        int bl = 0;
        if (isBlack)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // The wait comes before each spawn, so the first character appears after 0.3 s and
                // the n-th after 0.3·n s.
                yield return new WaitForSeconds(0.3f);
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhauCamGay>();
                // Each character gets its own copy of batQuan, which QuanDanhNhauCamGay then moves
                // into that character's hand. All characters share tagetActtack as their trigger
                // point.
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().bat = Instantiate(batQuan);
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().isBlack = true;
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().taget = tagetActtack;
                list[i].Run(true);
                list[i].amin.SetFloat("Blend", 0);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                yield return new WaitForSeconds(0.3f);
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhauCamGay>();
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().bat = Instantiate(batQuan);
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().isBlack = false;
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().taget = tagetActtack;
                // Blue characters are recolored and passed false to Run, unlike black ones.
                list[i].ColorChange(mtBlue);
                list[i].Run(false);
                list[i].amin.SetFloat("Blend", 0);
            }
        }
    }
    IEnumerator DelayGun(int vl)
    {
        yield return new WaitForSeconds(2f);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// The steps add up to 1 + 0.65 + 0.35 + 0.8, so the hit lands 2.8 s after Play is called, and
    /// black switches state 1.5 s later.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        blue.amin.SetFloat("Blend", 0f);
        blue.Run(false);
        yield return new WaitForSeconds(0.65f);
        blue.amin.SetFloat("Blend", 8);
        blue.amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.35f);
        black.Turning(0);
        black.amin.SetTrigger("kick");
        black.amin.SetFloat("Blend", 0.75f);
        yield return new WaitForSeconds(0.8f);
        SoundManager.instance.hitFight.Play();
        blue.Ondie();
        blue.ShowDP3D();
        blue.OnDieFocore3D(new Vector3(5, 3, 0f));
        yield return new WaitForSeconds(1.5f);
        black.CreateIcon();
        black.OnWaking(true);
        black.amin.SetFloat("Blend", 0f);
    }
    // Update is called once per frame
    void Update()
    {
        // The blocks below are tested in sequence, so one frame can move through several stages if
        // both gaps already hold.
        if (check == -3)
        {
            // This fires once black0 is within 11 units left of blue0. For example, with blue0 at
            // x 20, it fires once black0 passes x 9.
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x-11)
            {
                check = -2;
                StartCoroutine(DelayStart()); 
            }
            
        }
        if (check == -2)
        {
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x - 1.5f)
            {
                check = -1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 1)
        {
            // Once black is within 7 units left of blue, the final stage starts and ends the
            // story.
            if (black.amin.transform.position.x > blue.amin.transform.position.x - 7)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
    }
}

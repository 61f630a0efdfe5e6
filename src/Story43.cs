/*
 * Runs a scripted scene as a stage machine held in check. Update polls distances between runners
 * and, at each threshold, advances check and restarts DelayStart, which runs the block for the
 * current stage. The opening pair approach, pause, collide and are removed; the same call then
 * moves into the crowd battle, spawning fighters from two parent transforms with QuanDanhNhau
 * attached, and then sends the main trio running. Once black nears blue, the trio idle and
 * Uimanager is notified. Play separately runs the final fight and brings in a last crowd driven by
 * BackTaget.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Story43 : MonoBehaviour
{
    /// <summary>
    /// Stage number: -3, -2 and -1 are the opening pair, 0 is the crowd battle, 1 is the trio
    /// approaching and 2 is the end; Update and DelayStart both read and write it.
    /// </summary>
    int check = -3;
    public static Story43 instance;
    public Transform blackPost;
    public Transform blackPost1;
    public Transform bluePost;
    public Material mtBlue;
    public Transform tagetActtack;
    GameObject dan;
    GameObject dan1;
    public Playerlv3 black;
    public Playerlv3 blue;
    public Playerlv3 blue1;
    public Playerlv3 black0;
    public Playerlv3 blue0;
    public Transform postTaget;
    public Transform postBack;
    public List<Playerlv3> blackList = new List<Playerlv3>();
    public List<Playerlv3> blackList1 = new List<Playerlv3>();
    public List<Playerlv3> blueList = new List<Playerlv3>();

    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
         
        // Only Start reaches stage -3: blue0 takes the blue material, and the two runners get
        // opposite Run flags.
        if (check == -3)
        {
            blue0.ColorChange(mtBlue);
            blue0.Run(false);
            black0.Run(true);
        }
        // Reached once black0 is within 11 units left of blue0; with blue0 at 20 that is when
        // black0 passes 9. Both idle with Blend 1 for 2 s, then resume.
        if (check == -2)
        {
            blue0.amin.SetFloat("Blend", 1);
            black0.amin.SetFloat("Blend", 1);
            blue0.amin.SetTrigger("idie");
            black0.amin.SetTrigger("idie");
            yield return new WaitForSeconds(2f);
            blue0.amin.SetFloat("Blend", 0);
            black0.amin.SetFloat("Blend", 0);
            blue0.Run(false);
            black0.Run(true);
        }
        // Reached when the gap falls below 6: both jump with Blend 8, are hit after 1.05 s and
        // pushed apart, blue0 toward +x and black0 toward -x.
        if (check == -1)
        {
            blue0.amin.SetFloat("Blend", 8);
            black0.amin.SetFloat("Blend", 8);
            blue0.amin.SetTrigger("jump");
            black0.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1.05f);
            SoundManager.instance.hitFight.Play();
            blue0.Ondie();
            black0.Ondie();
            blue0.ShowDP3D();
            black0.ShowDP3D();
            blue0.OnDieFocore3D(new Vector3(5, 0, 0));
            black0.OnDieFocore3D(new Vector3(-5,0, 0));
            yield return new WaitForSeconds(1f);
            Destroy(blue0.gameObject, 5f);
            Destroy(black0.gameObject, 5f);
            // Setting 0 here lets the next if run in this same call, so the crowd battle follows
            // the collision directly; the order of these if blocks matters.
            check = 0;
        }
        if (check == 0)
        {
            blackPost.gameObject.SetActive(true);
            bluePost.gameObject.SetActive(true);
            // Children are hidden with their colliders off before being listed; MakeQuan
            // reactivates them one by one. Each child needs a CapsuleCollider2D, or the enabled
            // assignment throws.
            foreach(Transform tf in blackPost)
            {
                tf.gameObject.SetActive(false);
                tf.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blackList.Add(tf.GetComponent<Playerlv3>());
            }
            foreach (Transform tf in bluePost)
            {
                tf.gameObject.SetActive(false);
                tf.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blueList.Add(tf.GetComponent<Playerlv3>());
            }
            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            // Both sides spawn at the same time, one fighter every 0.3 s per side.
            StartCoroutine(MakeQuan(blackList,true));
            StartCoroutine(MakeQuan(blueList,false));
            // The battle lasts a fixed 14 s, not tied to how many fighters remain.
            yield return new WaitForSeconds(14f);
            SoundManager.instance.OnOffHooray();
            yield return new WaitForSeconds(2f);
            blue.ColorChange(mtBlue);
            blue1.ColorChange(mtBlue);
            black.Run(true);
            blue.Run(false);
            yield return new WaitForSeconds(.5f);
            blue1.Run(false);
            // Stage 1 is left to Update, which moves to 2 once black is within 7 units of blue.
            check = 1;
        }
        // Reached only from Update: the trio idle, and after 1 s Uimanager is told the opening
        // scene is complete.
        if (check == 2)
        {
            black.amin.SetFloat("Blend", 1);
            blue.amin.SetFloat("Blend", 1);
            blue1.amin.SetFloat("Blend", 1);
            black.amin.SetTrigger("idie");
            blue.amin.SetTrigger("idie");
            blue1.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    /// <summary>
    /// Each fighter is shown, gets a BackTaget sharing postBack and postTaget, and runs; 0.3 s
    /// later its Blend is set.
    /// </summary>
    IEnumerator MakeQuanCuoi(List<Playerlv3> list)
    {
        int rd = 0;
        SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
        for (int i=0;i<list.Count;i++)
        {
            list[i].gameObject.SetActive(true);
            list[i].gameObject.AddComponent<BackTaget>();
            list[i].gameObject.GetComponent<BackTaget>().postBack = postBack;
            list[i].gameObject.GetComponent<BackTaget>().postTaget = postTaget;
            list[i].Run(true);
            yield return new WaitForSeconds(.3f);
            // The remap turns rd 2 into 0 and rd 1 into 3, so Blend ends as 0 or 3 with 2/5 chance
            // each, or as 4 with 1/5.
            rd = Random.Range(0, 5);
            if(rd==2)
            {
                rd = 0;
            }
            if(rd==1)
            {
                rd = 3;
            }
            list[i].amin.SetFloat("Blend", rd);
           
        }
    }
    IEnumerator MakeQuan(List<Playerlv3> list, bool isBlack)
    {
         
        // Both branches attach QuanDanhNhau with the shared target and Blend 0; the non-black side
        // also takes the blue material and the opposite Run flag.
        if (isBlack)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhau>();
                list[i].gameObject.GetComponent<QuanDanhNhau>().isBlack = true;
                list[i].gameObject.GetComponent<QuanDanhNhau>().taget = tagetActtack;
                list[i].Run(true);
                list[i].amin.SetFloat("Blend", 0);
                yield return new WaitForSeconds(.3f);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhau>();
                list[i].gameObject.GetComponent<QuanDanhNhau>().isBlack = false;
                list[i].gameObject.GetComponent<QuanDanhNhau>().taget = tagetActtack;
                list[i].ColorChange(mtBlue);
                list[i].Run(false);
                list[i].amin.SetFloat("Blend", 0);
                yield return new WaitForSeconds(.3f);
            }
        }

    }

    IEnumerator DelayGun(int vl)
    {
         
        yield return new WaitForSeconds(2f);
    }
    /// <summary>
    /// Public entry for the final fight; none of the check stages start it.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
         
        yield return new WaitForSeconds(1f);
        // Timeline from the call: black jumps at 1 s, blue is knocked toward +x at 1.8 s, blue1
        // jumps with Blend 8, and black is knocked toward -x at 3.0 s.
        black.amin.SetTrigger("jump");
        blue.Run(false);
        blue.amin.SetFloat("Blend", 0);
        blue1.Run(false);
        yield return new WaitForSeconds(0.8f);
        SoundManager.instance.hitFight.Play();
        blue.Ondie();
        blue.ShowDP3D();
        blue.OnDieFocore3D(new Vector3(5, 3, 0));
        blue1.amin.SetTrigger("jump");
        blue1.amin.SetFloat("Blend", 8);
        yield return new WaitForSeconds(1.2f);
        SoundManager.instance.hitFight.Play();
        black.Ondie();
        black.ShowDP3D();
        black.OnDieFocore3D(new Vector3(-5, 0, 0));
        yield return new WaitForSeconds(.5f);
        // blue1 gets an icon, is lifted 0.5 units, turns 180 and uses Blend 2; after 2 s the icon
        // loads "het" and blue1 runs again with Blend 1.
        blue1.CreateIcon();
        blue1.amin.GetComponent<Transform>().Translate(0, 0.5f, 0);
        blue1.Turning(180);
        blue1.amin.SetFloat("Blend", 2);
        yield return new WaitForSeconds(2f);
        blue1.icon.GetComponent<Icon>().Loadicon("het");
        blue1.amin.SetFloat("Blend", 1);
        blue1.Run(true);
        blackPost1.gameObject.SetActive(true);
        // Children of blackPost1 and bluePost are both hidden and gathered into blackList1, which
        // MakeQuanCuoi then brings in.
        foreach (Transform tf in blackPost1)
        {
            tf.gameObject.SetActive(false);
            tf.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            blackList1.Add(tf.GetComponent<Playerlv3>());
        }
        foreach (Transform tf in bluePost)
        {
            tf.gameObject.SetActive(false);
            tf.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            blackList1.Add(tf.GetComponent<Playerlv3>());
        }
        StartCoroutine(MakeQuanCuoi(blackList1));
    }
    private void Update()
    {
        // Each transition sets check before starting DelayStart, so the same condition cannot
        // start the stage again on the next frame.
        if(check==-3)
        {
            if (black0.amin.transform.position.x>blue0.amin.transform.position.x-11)
            {
                check = -2;
                StartCoroutine(DelayStart());
            }
        }
        if(check==-2)
        {
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x -6)
            {
                check = -1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 1)
        {
            if (black.amin.transform.position.x > blue.amin.transform.position.x -7)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
    }
}

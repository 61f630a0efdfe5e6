/*
 * Runs a scripted fight scene as a chain of stages tracked by the shared integer check. Update
 * polls positions every frame and, once a distance threshold is crossed, bumps check to the next
 * stage and restarts DelayStart. DelayStart then plays the block for that stage, and most blocks
 * end by setting check to the next stage Update waits on. Play starts a separate sequence in
 * DelayPlay: bursts of fire, playerBlack1's death, a crowd spawned from quannn's children, and the
 * vehicle xe released while DelayGun fires from gunXe alongside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story60 : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Start; a later Story60 that starts would overwrite it.
    /// </summary>
    public static Story60 instance;
    /// <summary>
    /// Stage counter shared by Update and DelayStart. Update watches 0, 2, 4, 6, 8 and 9 and moves
    /// each to the next value, while DelayStart runs the block matching the current value.
    /// </summary>
    int check;
    /// <summary>
    /// Applied to all four blue players through ColorChange during stage 0.
    /// </summary>
    public Material mt;

    public Playerlv3 playerBlack;
    public Playerlv3 playerBlack1;
    public Playerlv3 playerBlack2;

    public Playerlv3 playerBlue;
    public Playerlv3 playerBlue1;
    public Playerlv3 playerBlue2;
    public Playerlv3 playerBlue3;
    public GameObject bat;
    public GameObject ax;
    public GameObject gun;
    public GameObject gunXe;
    public GameObject xe;
    public GameObject bullet;
    public Transform stopXe;
    public Transform stopQuan;
    public Transform quannn;
    /// <summary>
    /// Filled by DelayPlay from quannn's children; each run of DelayPlay appends them again.
    /// </summary>
    public List<Playerlv3> quan = new List<Playerlv3>();
    /// <summary>
    /// Holds the stage-5 bullet so Update can test when it passes playerBlue1 and stage 7 can
    /// destroy it; dan1 plays the same role for stages 7 to 9.
    /// </summary>
    GameObject dan;
    GameObject dan1;
    private void Start()
    {
        instance = this;
        // check starts at 0, so this first run performs only the stage-0 setup.
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            // Parenting the weapons to the right-hand bones makes them follow each animation.
            bat.transform.SetParent(playerBlack.amin.GetBoneTransform(HumanBodyBones.RightHand));
            ax.transform.SetParent(playerBlue1.amin.GetBoneTransform(HumanBodyBones.RightHand));
            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
            playerBlue3.ColorChange(mt);
            // All seven players' 2D capsule colliders are turned off, so hits in this scene come
            // from timed calls rather than contacts.
            playerBlue.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue2.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue3.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack2.GetComponent<CapsuleCollider2D>().enabled = false;
            // Reparenting playerBlue3's animator transform onto xe makes it ride with the vehicle
            // at this fixed local offset, seated.
            playerBlue3.amin.transform.SetParent(xe.transform);
            playerBlue3.amin.transform.localPosition= new Vector3(0.35f, -0.73f, 1.68f);
            playerBlue3.OnSitDown(true);
        }
        if (check == 1)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);
            // The 1 s wait lets the kick play out before the hit sound, the death and the (5,0,0)
            // force that throws playerBlue along +x.
            yield return new WaitForSeconds(1);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(5, 0, 0));
            yield return new WaitForSeconds(1);
            playerBlack.Turning(90);
            playerBlack.amin.SetFloat("Blend", 1);
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1.5f);
            playerBlack.amin.SetFloat("Blend", 0);
            playerBlack.Run(true);
            // Returns control to Update, which waits until playerBlack is within 2.5 units of
            // playerBlue1.
            check = 2;
        }
        if (check == 3)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);
            playerBlue1.amin.SetFloat("Blend", 0.75f);
            playerBlue1.amin.SetTrigger("kick");
            playerBlue1.Turning(180);
            yield return new WaitForSeconds(1);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            // The (-5,0,0) force throws playerBlack the opposite way from playerBlue at stage 1.
            playerBlack.OnDieFocore3D(new Vector3(-5, 0, 0));
            yield return new WaitForSeconds(1);
            playerBlue1.Turning(-90);
            playerBlue1.amin.SetFloat("Blend", 1);
            playerBlack1.Run(true);
            // Update now keeps the gun in playerBlack1's right hand and waits until playerBlack1
            // comes within 12 units of playerBlue1.
            check = 4;
        }
        if (check == 5)
        {
            playerBlack1.amin.SetTrigger("idie");
            playerBlack1.amin.SetFloat("Blend", 6);
            yield return new WaitForSeconds(.5f);
            // Disabling the animator freezes playerBlack1's pose; it is re-enabled only long
            // enough to fire.
            playerBlack1.amin.enabled = false;
            yield return new WaitForSeconds(.5f);
            playerBlue1.amin.SetFloat("Blend", 0);
            playerBlue2.Run(false);
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1);
            playerBlack1.amin.enabled = true;
            // The bullet spawns at the gun's first grandchild; direction (15,0) sends it along +x
            // toward playerBlue1.
            dan = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan.GetComponent<Bullet>().isLine = false;
            dan.GetComponent<Bullet>().direction = new Vector2(15, 0);
            // Set before the final 0.3 s wait, so Update starts tracking dan at once.
            check = 6;
            yield return new WaitForSeconds(0.3f);
            playerBlack1.amin.enabled = false;
        }
        if (check == 7)
        {
            // Reached once Update sees dan pass playerBlue1's x.
            Destroy(dan);
            playerBlue1.ShowDP3D();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 3, 0));
            yield return new WaitForSeconds(1);
            dan1 = null;
            dan1 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan1.GetComponent<Bullet>().isLine = false;
            dan1.GetComponent<Bullet>().direction = new Vector2(15, 0);
            check = 8;
        }
        if (check == 9)
        {
            playerBlue2.ShowDP3D();
            playerBlue2.Ondie();
            playerBlue2.OnDieFocore3D(new Vector3(5, 3, 0));
            // Sends xe toward -x at 10 units per second; stage 9 in Update stops it when
            // playerBlue3, riding on xe, moves left of stopXe.
            xe.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }
        if (check == 10)
        {
            // FreezeAll locks the vehicle in place before the UI is told the opening story is
            // complete; DelayPlay later clears this lock.
            xe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    private void Update()
    {
        // Stage 0 fires when playerBlack's x exceeds playerBlue's x minus 6.5; with playerBlue at
        // 10 it triggers once playerBlack passes 3.5.
        if (check == 0)
        {
            // Positions are read from the first child of each animator's transform, not from the
            // animator object itself.
            Vector3 xxx = playerBlack.amin.transform.GetChild(0).transform.position;
            if (xxx.x > playerBlue.amin.transform.GetChild(0).transform.position.x - 6.5f)
            {
                check = 1;
             
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            Vector3 xxx = playerBlack.amin.transform.GetChild(0).transform.position;
            if (xxx.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 2.5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            Vector3 xxx = playerBlack1.amin.transform.GetChild(0).transform.position;
            if (xxx.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 12)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        // From stage 5 on, the gun is snapped to the hand every frame; stage 4 does the same
        // above.
        if (check == 5 || check == 7|| check == 6 || check == 8 || check == 9 || check == 10)
        {
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }
        if (check == 6)
        {
            // dan is assigned in stage 5 before check becomes 6, so it exists here.
            Vector3 xxx = dan.transform.position;
            if (xxx.x > playerBlue1.amin.transform.GetChild(0).transform.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            Vector3 xxx = dan1.transform.position;
            if (xxx.x > playerBlue2.amin.transform.GetChild(0).transform.position.x)
            {
                // dan1 is destroyed here, whereas dan is destroyed inside the stage-7 block.
                Destroy(dan1);
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 9)
        {
            Vector3 xxx = stopXe.position;
            if (xxx.x > playerBlue3.amin.transform.GetChild(0).transform.position.x)
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }
    }
    /// <summary>
    /// After 2 s, fires vl bullets about 0.1 s apart: the barrel child moves +0.1 and back as
    /// recoil, the gun tilts to 5 degrees for the shot and then to a random whole angle from 9 to
    /// 14, since the int Random.Range excludes 15. Each shot flies at -25 x with a downward y
    /// between -6 and -3, so vl of 100 lasts about 10 s.
    /// </summary>
    IEnumerator DelayGun(int vl)
    {
        yield return new WaitForSeconds(2);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 15);
        for (int i = 0; i < vl; i++)
        {
            gunXe.transform.GetChild(0).Translate(0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5);
            GameObject dan = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan.GetComponent<Bullet>().isLine = false;
            dan.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-6.0f,-3.0f));
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(9,15));
            gunXe.transform.GetChild(0).Translate(-0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }
    /// <summary>
    /// Nothing in this class calls Play; it is the public entry for the second sequence.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // One shot, then 18 shots 0.1 s apart, with the animator frozen for 0.5 s before shots 6
        // and 12, giving three bursts of six.
        yield return new WaitForSeconds(1);
        playerBlack1.amin.enabled = true;
        GameObject dan = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
        dan.GetComponent<Bullet>().isLine = false;
        dan.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));
        yield return new WaitForSeconds(1);
        for (int i = 0; i < 18; i++)
        {
            if (i % 6 == 0 && i != 0)
            {
                playerBlack1.amin.enabled = false;
                yield return new WaitForSeconds(0.5f);
                playerBlack1.amin.enabled = true;
            }
            GameObject dan1 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan1.GetComponent<Bullet>().isLine = false;
            dan1.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(1);
        // A single gunXe shot at 8 degrees with direction (-25,-3), followed 0.6 s later by
        // playerBlack1's death with a (-5,3,0) force.
        gunXe.transform.eulerAngles = new Vector3(0, 0, 8);
        GameObject dan2 = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
        dan2.GetComponent<Bullet>().isLine = false;
        dan2.GetComponent<Bullet>().direction = new Vector2(-25, -3);
        yield return new WaitForSeconds(0.6f);
        Uimanager.instance.timedelay = 18;
        playerBlack1.ShowDP3D();
        playerBlack1.Ondie();
        playerBlack1.OnDieFocore3D(new Vector3(-5, 3, 0));
        quannn.gameObject.SetActive(true);
        SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
        // Each crowd member starts hidden with its collider off, and its Playerlv3 is queued in
        // quan in child order.
        foreach (Transform child in quannn)
        {
            child.gameObject.SetActive(false);
            child.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            quan.Add(child.gameObject.GetComponent<Playerlv3>());
        }
        // Runs concurrently, so gunXe keeps firing while the crowd appears.
        StartCoroutine(DelayGun(100));
        int rd = 0;
        int a1 = 0;
        // One member appears every 0.2 s: activated, given a QuanSo whose tageDie is stopQuan, set
        // running, then given a Blend of 0, 1, 3 or 4 from Random.Range(0, 4), which returns 0 to
        // 3.
        while (a1 < quan.Count)
        {
            quan[a1].gameObject.SetActive(true);
            quan[a1].gameObject.AddComponent<QuanSo>();
            quan[a1].gameObject.GetComponent<QuanSo>().tageDie = stopQuan;
            quan[a1].Run(true);
            yield return new WaitForSeconds(0.2f);
            rd = Random.Range(0, 4);
            if (rd == 0)
            {
                quan[a1].amin.SetFloat("Blend", 0);
            }
            if (rd == 1)
            {
                quan[a1].amin.SetFloat("Blend", 1);
            }
            if (rd == 2)
            {
                quan[a1].amin.SetFloat("Blend", 3);
            }
            if (rd == 3)
            {
                quan[a1].amin.SetFloat("Blend", 4);
            }
            a1++;
        }
        SoundManager.instance.OnOffHooray();
        yield return new WaitForSeconds(4);
        // Clearing the constraints undoes stage 10's FreezeAll so the new velocity can move xe.
        // DelayGun(20) waits its own 2 s, so its roughly 2 s of fire begins after the vehicle
        // starts moving.
        xe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        StartCoroutine(DelayGun(20));
        xe.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
    }
}

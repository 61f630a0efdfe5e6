/*
 * Plays a scripted fight cutscene as a state machine held in check. Update polls the positions of
 * characters, bullets, the car and the tank each frame. When a threshold is crossed, it moves
 * check on and restarts DelayStart or DelayPlay, whose matching block plays the timed animations,
 * kills and shots and then leaves check at a value Update waits on next. DelayStart covers the
 * melee fights, the car ambush, the crowd and the tank's arrival, and ends by calling Uimanager;
 * DelayPlay, started through Play, runs the tank's two shots and the car's destruction. DelayGun
 * and DelayGunTank run alongside as separate firing loops from the car's gun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story45 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it refers to whichever instance started last.
    /// </summary>
    public static Story45 instance;

    /// <summary>
    /// Cutscene state; Update and the two coroutines both read and advance it, starting from 0.
    /// </summary>
    int check;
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
    /// <summary>
    /// Filled in state 10 from the children of quannn, appended after anything already in the list.
    /// </summary>
    public List<Playerlv3> quan = new List<Playerlv3>();
    public GameObject gun;
    public GameObject gunXe;
    public GameObject xe;
    public GameObject xeBox;
    public GameObject bullet;
    public Transform stopXe;
    public Transform stopQuan;
    public Transform stopTank;
    /// <summary>
    /// The first two car-ambush bullets; Update follows them in states 6 and 8 to time the hits on
    /// playerBlue1 and playerBlue2.
    /// </summary>
    GameObject dan;
    GameObject dan1;
    public GameObject tank;
    public Transform quannn;
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Blocks are tested in order, but each one either leaves check unchanged or sets it to a value
    /// no later block tests, so one call runs at most one block.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if(check == 0)
        {
            // Parenting to the right-hand bones makes the bat and axe follow the hand animation.
            bat.transform.SetParent(playerBlack.amin.GetBoneTransform(HumanBodyBones.RightHand));
            ax.transform.SetParent(playerBlue1.amin.GetBoneTransform(HumanBodyBones.RightHand));            
            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
            playerBlue3.ColorChange(mt);

            playerBlue.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue2.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue3.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack2.GetComponent<CapsuleCollider2D>().enabled = false;
            // Seats playerBlue3 in the car and playerBlack2 in the tank at the same local offset;
            // OnSitDown gets true for one and false for the other.
            playerBlue3.amin.transform.SetParent(xe.transform);
            playerBlue3.amin.transform.localPosition = new Vector3(0.35f,-0.73f,1.68f);

            playerBlue3.OnSitDown(true);
            playerBlack2.amin.transform.SetParent(tank.transform);
            playerBlack2.amin.transform.localPosition = new Vector3(0.35f, -0.73f, 1.68f);
            playerBlack2.OnSitDown(false);
        }
        // Reached once playerBlack comes within 6.5 units of playerBlue; after about 3.5 s of
        // waits it ends in state 2.
        if(check == 1)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0f);
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(5, 0, 0));
            yield return new WaitForSeconds(1f);
            playerBlack.Turning(90f);
            playerBlack.amin.SetFloat("Blend", 1f);         
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1.5f);
            playerBlack.amin.SetFloat("Blend", 0f);
            playerBlack.Run(true);
            check = 2;
        }
        // Reached within 2.5 units of playerBlue1; both kick, the defender wins, and playerBlack1
        // starts running for state 4.
        if(check == 3)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0f);
            playerBlue1.amin.SetFloat("Blend", 0.75f);
            playerBlue1.amin.SetTrigger("kick");
            playerBlue1.Turning(180f);
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-5, 0, 0));
            yield return new WaitForSeconds(1f);
            playerBlue1.Turning(-90f);
            playerBlue1.amin.SetFloat("Blend", 1f);
            playerBlack1.Run(true);
            check = 4;
            
        }
        // Reached within 12 units of playerBlue1; disabling the animator freezes playerBlack1's
        // pose, and it is re-enabled only around each shot.
        if (check == 5)
        {
            playerBlack1.amin.SetTrigger("idie");
            playerBlack1.amin.SetFloat("Blend", 6f);
            yield return new WaitForSeconds(0.5f);
            playerBlack1.amin.enabled = false;
            yield return new WaitForSeconds(0.5f);
            playerBlue1.amin.SetFloat("Blend", 0f);
            playerBlue2.Run(false);
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1f);
            playerBlack1.amin.enabled = true;
            // Both ambush shots spawn at the gun's grandchild muzzle and travel along +x.
            dan = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan.GetComponent<Bullet>().isLine = false;
            dan.GetComponent<Bullet>().direction=new Vector2 (15,0);
            // Set right after the spawn so Update can start tracking dan; yield break skips the
            // closing zero wait.
            check = 6;
            yield return new WaitForSeconds(0.3f);
            playerBlack1.amin.enabled = false;
            yield break;
        }
        // Update starts this once dan passes playerBlue1; the second shot in dan1 then heads for
        // playerBlue2.
        if (check == 7)
        {
            Destroy(dan);
            playerBlue1.ShowDP3D();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 3, 0));
            yield return new WaitForSeconds(1f);
            dan1 = null;
            dan1=Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan1.GetComponent<Bullet>().isLine = false;
            dan1.GetComponent<Bullet>().direction = new Vector2(15, 0);
            check = 8;
        }
        // Pushes the car left at 10 units/s; Update stops it in state 10 when stopXe passes
        // playerBlue3.
        if(check == 9)
        {
            playerBlue2.ShowDP3D();
            playerBlue2.Ondie();
            playerBlue2.OnDieFocore3D(new Vector3(5, 3, 0));
            xe.GetComponent<Rigidbody2D>().velocity=new Vector2(-10,0);
        }
        if(check == 10)
        {
            xe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBlack1.amin.enabled = true;
            // These locals share names with the dan and dan1 fields, so Update's tracked
            // references still point to the earlier shots.
            GameObject dan = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan.GetComponent<Bullet>().isLine = false;
            dan.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));
            yield return new WaitForSeconds(1f);
            // One shot before the loop plus 18 inside gives 19; i = 6 and i = 12 add two 0.5 s
            // animator pauses, so the burst takes about 2.8 s.
            for(int i = 0; i < 18; i++)
            {
                yield return new WaitForSeconds(0.1f);
                if (i % 6 == 0 && i != 0)
                {
                    playerBlack1.amin.enabled = false;
                    yield return new WaitForSeconds(0.5f);
                    playerBlack1.amin.enabled = true;
                }
                GameObject dan0 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
                dan0.GetComponent<Bullet>().isLine = false;
                dan0.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));
            }
            playerBlack1.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            // The car's gun is tilted 8 degrees and fires back along -x, hitting playerBlack1
            // after 0.6 s.
            gunXe.transform.eulerAngles = new Vector3(0, 0, 8f);
            GameObject dan1 = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan1.GetComponent<Bullet>().isLine = false;
            dan1.GetComponent<Bullet>().direction = new Vector2(-25, -3);
            yield return new WaitForSeconds(0.6f);
            playerBlack1.ShowDP3D();
            playerBlack1.Ondie();
            playerBlack1.OnDieFocore3D(new Vector3(-5, 3, 0));
            quannn.gameObject.SetActive(true);
            // Every crowd member is hidden and has its collider off before being listed, so they
            // appear one by one below in child order.
            foreach (Transform qu in quannn)
            {
                qu.gameObject.SetActive(false);
                qu.gameObject.GetComponent<CapsuleCollider2D>().enabled=false;
                quan.Add(qu.gameObject.GetComponent<Playerlv3>());
            }
            // Runs alongside the crowd loop below without being awaited.
            StartCoroutine(DelayGun(65));
            int vt = 0;
            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            // Each soldier takes 0.4 s to appear; the int overload of Random.Range excludes 4, so
            // vt is 0 to 3 and picks one of four Blend values.
            for (int i = 0; i < quan.Count; i++)
            {
                yield return new WaitForSeconds(0.2f);
                quan[i].gameObject.SetActive(true);
                quan[i].gameObject.AddComponent<QuanSo>();
                quan[i].gameObject.GetComponent<QuanSo>().tageDie = stopQuan;
                quan[i].Run(true);
                yield return new WaitForSeconds(0.2f);
                vt = Random.Range(0, 4);
                if (vt == 0)
                {
                    quan[i].amin.SetFloat("Blend", 0f);
                }
                if (vt == 1)
                {
                    quan[i].amin.SetFloat("Blend", 1f);
                }
                if (vt == 2)
                {
                    quan[i].amin.SetFloat("Blend", 3f);
                }
                if (vt == 3)
                {
                    quan[i].amin.SetFloat("Blend", 4f);
                }
            }
            yield return new WaitForSeconds(1f);
            SoundManager.instance.OnOffHooray();
            check = 11;          
        }
        // Reached when the tank passes stopTank; this state is handed to Uimanager, and the tank's
        // shots are in DelayPlay.
        if(check == 12)
        {
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Waits 2 s, then fires vl shots 0.1 s apart, so 65 shots last about 6.5 s; the muzzle child
    /// is nudged forward and back by 0.1 around each shot.
    /// </summary>
    IEnumerator DelayGun(int vl)
    {
        yield return new WaitForSeconds(2f);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 15f);
        for (int i = 0; i < vl; i++)
        {
            gunXe.transform.GetChild(0).Translate(0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5f);
            GameObject dan2 = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan2.GetComponent<Bullet>().isLine = false;
            dan2.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-6f, -3f));
            // The int overload gives 9 to 14 degrees between shots.
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(9, 15));
            gunXe.transform.GetChild(0).Translate(-0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Handles state 12 when Play is called and state 15 when Update sees the second shell arrive.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 12)
        {
            // Car machine-gun fire runs alongside the whole tank sequence.
            StartCoroutine(DelayGunTank(50));
            yield return new WaitForSeconds(3f);
            SoundManager.instance.tankShoot.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            // Shows the barrel's children 0 and 2; check 13 makes Update fly child 0 forward.
            tank.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(true);
            tank.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
            check = 13;
            // Seven steps back and seven forward of 0.05 each leave the barrel where it started.
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.05f);
                if (i < 7)
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(-0.05f, 0, 0);
                }
                else
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(0.05f, 0, 0);
                }

            }
            yield return new WaitForSeconds(1f);
            // Twenty steps of -0.32 turn the turret by -6.4 degrees before the second shot.
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.05f);
                tank.transform.GetChild(0).Rotate(0, 0, -0.32f);
            }
            yield return new WaitForSeconds(1f);
            SoundManager.instance.tankShoot.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            // The second shot uses children 1 and 3; check 14 makes Update move child 1 and watch
            // it reach playerBlue3.
            tank.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            tank.transform.GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(true);
            check = 14;
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.05f);
                if (i < 7)
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(-0.05f, 0, 0);
                }
                else
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(0.05f, 0, 0);
                }
            }
            // Update starts the state-15 block itself when the shell arrives during the recoil.
            yield break;
        }
        // Zeroes the second shell's TNT dt before calling No, then swaps the car for xeBox at the
        // same position and throws playerBlue3 upward.
        if(check==15)
        {
            tank.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<TNT>().dt = 0;
            tank.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<TNT>().No();
            xeBox.transform.position = xe.transform.position;
            xe.gameObject.SetActive(false);
            xeBox.gameObject.SetActive(true);
            playerBlue3.Ondie();
            playerBlue3.ShowDP3D();
            playerBlue3.OnDieFocore3D(new Vector3(0, 8, 0));
        }
    }
    /// <summary>
    /// Like DelayGun but after 1 s, with 0.05 muzzle nudges, vertical spread -3 to 2 and angles -4
    /// to 3; 50 shots last about 5 s.
    /// </summary>
    IEnumerator DelayGunTank(int vl)
    {
        yield return new WaitForSeconds(1f);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 0f);
        for (int i = 0; i < vl; i++)
        {
            gunXe.transform.GetChild(0).Translate(0.05f, 0, 0);
            yield return new WaitForSeconds(0.05f);
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5f);
            GameObject dan2 = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan2.GetComponent<Bullet>().isLine = false;
            dan2.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-3f, 2f));
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(-4,4));
            gunXe.transform.GetChild(0).Translate(-0.05f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }
    /// <summary>
    /// Each state check compares x positions against an offset and, when crossed, advances check
    /// before restarting the matching coroutine, which runs up to its first wait at once.
    /// </summary>
    void Update()
    {
        if(check == 0 && playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue.amin.transform.GetChild(0).transform.position.x - 6.5f)
        {
            check = 1;
            StartCoroutine(DelayStart());
        }
      
        if (check == 13)
        {
            // Translate works in the shell's local space, so it flies along the barrel at 50
            // units/s.
            tank.transform.GetChild(0).GetChild(0).GetChild(0).Translate(50 * Time.deltaTime, 0,0);
        }
        if(check == 14)
        {
            tank.transform.GetChild(0).GetChild(0).GetChild(1).Translate(50 * Time.deltaTime, -3 * Time.deltaTime, 0);
            // Triggers 1 unit before playerBlue3 so the hit starts just ahead of contact.
            if(tank.transform.GetChild(0).GetChild(0).GetChild(1).transform.position.x > playerBlue3.amin.transform.GetChild(0).transform.position.x-1f)
            {
                check = 15;
                StartCoroutine(DelayPlay());
            }
        }
        if(check == 2)
        {
            if(playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x-2.5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 4)
        {
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            if (playerBlack1.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 12)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        // In states 4 to 10, the gun follows playerBlack1's right hand each frame instead of being
        // parented to it.
        if(check == 5 || check == 7 || check==6 || check==8 || check==9 || check==10)
        {
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            
        }
        if(check == 6)
        {
            if(dan.transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 8)
        {
            // dan1 is destroyed here, and not in DelayStart as dan is.
            if(dan1.transform.position.x > playerBlue2.amin.transform.GetChild(0).transform.position.x)
            {
                Destroy(dan1);
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 9)
        {
            if(stopXe.position.x > playerBlue3.amin.transform.GetChild(0).transform.position.x)
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            // Moves the tank 3 units/s along local x until it passes stopTank.
            tank.transform.Translate(new Vector3(3f * Time.deltaTime, 0, 0));
            if(tank.transform.position.x>stopTank.position.x)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
    }
}

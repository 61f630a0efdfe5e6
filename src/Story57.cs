/*
 * Plays a scripted cutscene as a state machine on the integer check. Update polls the positions of
 * the characters, vehicles and camera each frame and advances check. At chosen values it starts
 * DelayStart, whose branch for the current value plays a timed sequence and sometimes advances
 * check itself. The girl walks hand in hand with playerBoyWalk through IK aimed at tagetIK, then
 * rides off with the byke, moto and car riders in turn. After the cau stage the story reaches
 * check 20 and tells Uimanager, and from there Play runs the closing sequence in DelayPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story57 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started Story57.
    /// </summary>
    public static Story57 instance;
    /// <summary>
    /// Stage counter shared by Update, DelayStart and DelayPlay; every assignment moves it forward,
    /// from 0 up to 21. Update advances the stages that wait on a position or on camera travel. The
    /// DelayStart branches for 3, 7, 9, 12, 14 and 18 set 4, 8, 10, 13, 15 and 19 when their timed
    /// steps finish, and DelayPlay sets 21.
    /// </summary>
    int check;
    /// <summary>
    /// playerGirl and playerBoyWalk walk on foot; the other three are seated on the byke, moto and
    /// car in DelayStart's first branch and travel with them.
    /// </summary>
    public Playerlv3 playerGirl, playerBoyWalk, playerBoyByke, playerBoyMoto, playerBoyCar;
    /// <summary>
    /// tagetIK is the shared hand target that Update moves; the camCheck transforms give x
    /// thresholds that gate camera pans.
    /// </summary>
    public Transform tagetIK, camCheck1, camCheck2, camCheck3, camCheck4, camCheck5;
    /// <summary>
    /// For byke, moto and car the code moves child 0, which carries the Rigidbody2D; cau's first
    /// two children get a Rigidbody2D added at stage 18.
    /// </summary>
    public GameObject byke, moto, car, cau;
    /// <summary>
    /// x positions where each vehicle's leftward drive ends: Update advances the stage once the
    /// vehicle's child 0 is at or left of them.
    /// </summary>
    public Transform tagetByke, tagetMoto, tagetCar;


    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // check is still 0 here, so this runs the setup branch.
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Runs the sequence for the current check. The ifs are not chained with else, so a branch that
    /// set check to a value tested further down would also run that branch; each branch here either
    /// leaves check unchanged or sets a value no later test matches. Steps before the first yield
    /// run in the same frame that Update started the coroutine.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            // Both walkers get an EnamyIK with handValue 1; the boy's left hand and the girl's
            // right hand aim at the same tagetIK, so their hands meet at the point Update keeps
            // beside the boy.
            playerGirl.IsGirl(true);
            playerGirl.OnWaking(true);
            playerBoyWalk.OnWaking(true);
            playerBoyWalk.amin.gameObject.AddComponent<EnamyIK>();
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
            playerGirl.amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetIK;
            // Looped, so the music keeps playing through all the later stages.
            SoundManager.instance.sadLoveStory.loop = true;
            SoundManager.instance.sadLoveStory.Play();
            // The riders are seated 0.1 s after the walkers start.
            yield return new WaitForSeconds(.1f);

            // Seats the byke rider: sitting animation, collider off and kinematic body so physics
            // no longer moves him, then parented to byke's child 0 with a fixed local offset and a
            // -5 degree tilt so he rides along with it.
            playerBoyByke.amin.SetFloat("Blend", .25f);
            playerBoyByke.amin.SetTrigger("sitdown");
            playerBoyByke.amin.gameObject.transform.Rotate(0, -90, 0);
            playerBoyByke.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyByke.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyByke.transform.SetParent(byke.transform.GetChild(0));
            playerBoyByke.transform.localPosition = Vector2.zero;
            playerBoyByke.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            playerBoyByke.transform.localEulerAngles = new Vector3(0, 0, -5);

            playerBoyMoto.amin.SetFloat("Blend", .25f);
            playerBoyMoto.amin.SetTrigger("sitdown");
            playerBoyMoto.amin.gameObject.transform.Rotate(0, -90, 0);
            playerBoyMoto.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyMoto.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyMoto.transform.SetParent(moto.transform.GetChild(0));
            playerBoyMoto.transform.localPosition = Vector2.zero;
            playerBoyMoto.transform.localPosition = new Vector3(0.26f, 0.137f, -0.19f);
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, -5);

            // The car rider is turned with Turning(90) instead of a Rotate, and sits 0.3 units
            // left of child 0's origin.
            playerBoyCar.amin.SetTrigger("sitdown");
            playerBoyCar.Turning(90);
            playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
            playerBoyCar.transform.localPosition = Vector2.zero;
            playerBoyCar.transform.Translate(-0.3f, 0, 0);
        }
        // Stage 3, byke has reached tagetByke: FreezeAll stops its -10 velocity. Icons appear one
        // after another, then both EnamyIK components are destroyed while the animators are off,
        // ending the hand holding.
        if (check == 3)
        {
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerGirl.amin.enabled = false;
            playerBoyWalk.amin.enabled = false;
            playerBoyByke.CreateIcon();
            yield return new WaitForSeconds(1);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");
            playerGirl.CreateIcon();
            playerBoyWalk.CreateIcon();
            yield return new WaitForSeconds(1);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");
            Destroy(playerGirl.amin.gameObject.GetComponent<EnamyIK>());
            Destroy(playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>());
            playerGirl.amin.enabled = true;
            playerBoyWalk.amin.enabled = true;
            playerBoyWalk.amin.SetTrigger("idie");
            // Hands control back to Update, which waits for the girl to walk past the byke.
            check = 4;
        }
        // Stage 5: the girl's animator transform, not her root, is parented to byke's child 0,
        // while the root's collider and body are switched off. After 1 s the icons are cleared
        // with "0" and the byke is unfrozen, flipped and sent right at 10. check stays 5 so that
        // Update can pan the camera.
        if (check == 5)
        {
            playerGirl.amin.SetFloat("Blend", 0);
            playerGirl.amin.SetTrigger("sitdown");
            playerGirl.amin.transform.SetParent(byke.transform.GetChild(0));
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.Turning(180);
            playerGirl.amin.transform.localPosition = new Vector3(-0.7f, -0.49f, -1.09f);


            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyWalk.amin.SetFloat("Blend", 4);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        }
        // Stage 7, moto has reached tagetMoto: both vehicles are frozen, love icons follow, then
        // the girl is unparented from byke, lowered 0.2 and set walking; check 8 lets Update wait
        // for her to pass the moto.
        if (check == 7)
        {
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyMoto.CreateIcon();
            yield return new WaitForSeconds(.1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0, -.2f, 0));
            playerGirl.OnWaking(true);
            check = 8;
        }
        // Stage 9 repeats stage 5 for the moto, with a smaller x offset for the girl; the byke
        // rider shows "buon" as she boards.
        if (check == 9)
        {
            playerGirl.amin.SetFloat("Blend", 0);
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.amin.transform.SetParent(moto.transform.GetChild(0));
            playerGirl.Turning(180);
            playerGirl.amin.transform.localPosition = new Vector3(-0.47f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1);
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("0");
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 10;
        }
        // Stage 11: after 2 s the car is flipped and driven left at 10. check stays 11, so Update
        // waits for it to reach tagetCar.
        if (check == 11)
        {
            yield return new WaitForSeconds(2);
            car.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }
        // Stage 12 repeats stage 7 for the car: it freezes moto and car and sends the girl walking
        // toward the car.
        if (check == 12)
        {
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.CreateIcon();
            yield return new WaitForSeconds(.1f);
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0, -.2f, 0));
            playerGirl.OnWaking(true);
            check = 13;
        }
        // Stage 14: the girl boards the car, turned -90 and placed at a fixed local offset. After
        // 1 s the car's AudioSource plays and the car heads right at 10.
        if (check == 14)
        {
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.Turning(-90);
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.amin.transform.SetParent(car.transform.GetChild(0));
            playerGirl.amin.transform.localPosition = Vector2.zero;
            playerGirl.amin.transform.localPosition = new Vector3(0.5f, -0.51f, 0.5f);

            yield return new WaitForSeconds(1);
            car.GetComponent<AudioSource>().Play();
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("0");
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 15;
        }
        // Stage 18: the two cau children get a Rigidbody2D and so begin to fall. After 0.62 s the
        // car is frozen and its rider dies with a force of (3,0,0). Later the girl turns and calls
        // for help, and the walker, byke and moto are moved 25, 22 and 15 units left of cau and
        // sent right. For example, with cau at x 130 they start at 105, 108 and 115.
        if (check == 18)
        {
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(.62f);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.Ondie();
            playerBoyCar.ShowDP3D();
            playerBoyCar.OnDieFocore3D(new Vector3(3, 0, 0));
            yield return new WaitForSeconds(1);
            playerGirl.Turning(90);
            playerGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1);
            playerGirl.amin.SetFloat("Blend", .14f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("help");
            // The walker keeps the y of his own child 0 but takes the moto's z; the byke below
            // also takes the moto's z.
            playerBoyWalk.amin.transform.position = new Vector3(cau.transform.position.x - 25, playerBoyWalk.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            playerBoyWalk.amin.SetFloat("Blend", 0);
            playerBoyWalk.OnWaking(true);
            byke.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 22, byke.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            moto.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 15, moto.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            // Update now stops each of them short of cau.
            check = 19;
        }
        // Stage 20: notifies Uimanager after 1 s and leaves check at 20, the value DelayPlay
        // requires.
        if (check == 20)
        {
            yield return new WaitForSeconds(1);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    /// <summary>
    /// Entry point for the closing sequence; it does nothing unless the story has reached check 20.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// After the first wait check becomes 21, so a Play call started after that point skips the
    /// sequence.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 20)
        {
            yield return new WaitForSeconds(1);
            check = 21;
            // The moto rider leaves the moto, stands, steps back 0.5, and plays "push" at 8×
            // animator speed. The moto is then unfrozen and shot right at 20, and the animator
            // speed returns to 1.
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("tuc");
            playerBoyMoto.transform.SetParent(null);
            playerBoyMoto.amin.SetTrigger("idie");
            playerBoyMoto.transform.Translate(-0.5f, -.1f, 0);
            yield return new WaitForSeconds(.5f);
            playerBoyMoto.amin.speed = 8;
            playerBoyMoto.amin.SetTrigger("push");
            playerBoyMoto.amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(.3f);
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
            yield return new WaitForSeconds(.3f);
            playerBoyMoto.amin.speed = 1;
            yield return new WaitForSeconds(.3f);
            // When the hit sound plays the car is unfrozen and the girl dies.
            SoundManager.instance.hitFight.Play();
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            playerGirl.Ondie();
            yield return new WaitForSeconds(1);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("cuoi");
            // Clears the tilt kept from the seating step and stops the rider's walk.
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, 0);
            playerBoyMoto.OnWaking(false);
            yield return new WaitForSeconds(2);
            // The byke is unfrozen, its child scale reset to 1, and it drives left at 10.
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            playerBoyWalk.OnWaking(false);

        }
        yield return new WaitForSeconds(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Until stage 3 removes the IK, tagetIK tracks a point 0.3 left of and 0.9 above the
        // walker; with him at (5, 1, 0) the target is (4.7, 1.9, 0).
        if (check < 4)
        {
            tagetIK.position = new Vector3(playerBoyWalk.amin.transform.position.x - .3f,
            playerBoyWalk.amin.transform.position.y + .9f,
            playerBoyWalk.amin.transform.position.z
            );
        }
        // The Update checks are not else-chained either, so a stage set here is already handled
        // further down in the same frame.
        if (check == 0)
        {
            if (playerBoyWalk.amin.transform.position.x > camCheck1.position.x)
            {
                check = 1;
            }
        }
        if (check == 1)
        {
            // Pans right at 50 units per second whatever the frame rate, about 0.83 per frame at
            // 60 fps. Past x 20 the byke is flipped at its root and driven left at 10.
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if (CameraManager.instance.transform.position.x > 20)
            {
                byke.transform.localScale = new Vector3(-1f, 1f, 1f);
                byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
                check = 2;
            }
        }
        if (check == 2)
        {
            // Uses <= so a vehicle that overshoots the target within a frame still triggers the
            // stage.
            if (byke.transform.GetChild(0).transform.position.x <= tagetByke.position.x)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            // The girl passing the byke's x starts the boarding in stage 5.
            if (playerGirl.amin.transform.position.x > byke.transform.GetChild(0).transform.position.x)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            // This pan only starts once the byke rider passes camCheck2; it stops past x 50, and
            // the moto is then sent left.
            if (playerBoyByke.amin.transform.position.x > camCheck2.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                if (CameraManager.instance.transform.position.x > 50)
                {
                    moto.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
                    moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
                    check = 6;
                }
            }
        }
        if (check == 6)
        {
            if (moto.transform.GetChild(0).transform.position.x <= tagetMoto.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            if (playerGirl.amin.transform.position.x > moto.transform.GetChild(0).transform.position.x)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 10)
        {
            // Unlike the other pans, this one has no position gate; it runs until x 70.
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if (CameraManager.instance.transform.position.x > 70)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            // The car reaching tagetCar starts stage 12.
            if (car.transform.GetChild(0).transform.position.x <= tagetCar.position.x)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 13)
        {
            if (playerGirl.amin.transform.position.x > car.transform.GetChild(0).transform.position.x)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 15)
        {
            // Two pans gated by the car rider, first past camCheck4 up to x 90, then past
            // camCheck5 up to x 120.
            if (playerBoyCar.amin.transform.position.x > camCheck4.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                if (CameraManager.instance.transform.position.x > 90)
                {
                    check = 16;
                }
            }
        }
        if (check == 16)
        {
            if (playerBoyCar.amin.transform.position.x > camCheck5.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                if (CameraManager.instance.transform.position.x > 120)
                {
                    check = 17;
                }
            }
        }
        if (check == 17)
        {
            // When the car rider is within 3 units of cau, stage 18 drops cau's pieces.
            if (playerBoyCar.amin.transform.position.x > cau.transform.position.x - 3)
            {
                check = 18;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 19)
        {
            // Freezes the byke at cau − 8 and the moto at cau − 6; with cau at 130 they stop near
            // 122 and 124. These tests run only while check is 19.
            if (byke.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 8)
            {
                byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            if (moto.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 6)
            {
                moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            // Stage 19 ends when the walker's first animator child reaches cau − 11 (119 in the
            // same example); he goes idle, and DelayStart's final branch runs.
            if (playerBoyWalk.amin.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 11)
            {
                playerBoyWalk.amin.SetTrigger("idie");
                check = 20;
                StartCoroutine(DelayStart());
            }
        }
    }
}

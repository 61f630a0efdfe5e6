/*
 * Drives a longer scripted scene as a state machine on check, running from 1 to 12. Awake starts a
 * three-second timer that sets the bike moving. Update compares world x positions against
 * tagetByke and tagetCar, and at each threshold it sets the next state. For states 2, 4 and 9 it
 * also starts DelayScrpt1, which plays timed icons, animation triggers and velocity changes, then
 * sets the state Update waits on next. The chain pauses at state 6 until KichBan is called, and no
 * code handles state 12.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story3 : MonoBehaviour {
    public static Story3 instance;
    public GameObject playerBoy, playerBoyCar, playerGirl;
    public Material mtGirl;
    public GameObject byke,car;
    public Transform tagetByke, tagetCar;
    public GameObject sky, rain,sound;
    public GameObject cau, box;
    int check;
    void Awake() {
        instance=this;
        // Started from Awake, so the three-second timer counts from creation and Start's posing
        // finishes while check is still 0.
        StartCoroutine(DelayStart());
    }
// Use this for initialization
    void Start() {
        Uimanager.instance.isChoose=false;
        // Icons are created up front because later states call Loadicon on each of these three
        // characters.
        playerBoy.GetComponent<Playerlv3>().CreateIcon();
        playerGirl.GetComponent<Playerlv3>().CreateIcon();
        playerBoyCar.GetComponent<Playerlv3>().CreateIcon();
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        // With the collider off and the body kinematic, the boy rides the bike without physics
        // acting on him. The car driver and, later, the girl get the same treatment.
        playerBoy.GetComponent<CapsuleCollider2D>().enabled=false;
        playerBoy.GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Kinematic;

        // Parenting him to the bike's first child makes him move with the Rigidbody2D that
        // DelayStart pushes.
        playerBoy.transform.SetParent(byke.transform.GetChild(0));
        playerBoy.transform.localPosition=Vector2.zero;
        playerBoy.transform.localPosition=new Vector3(-0.112f,0.223f,-0.19f);
        playerBoy.transform.localEulerAngles=new Vector3(0,0,-5);

        playerBoyCar.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoyCar.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 90, 0);
        playerBoyCar.GetComponent<CapsuleCollider2D>().enabled=false;
         playerBoyCar.GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Kinematic;
        playerBoyCar.transform.SetParent(car.transform.GetChild(0));
        playerBoyCar.transform.localPosition=Vector2.zero;
        playerBoyCar.transform.Translate(-0.3f, 0, 0);



        playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
        playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
        playerGirl.GetComponent<Playerlv3>().IsGirl(true);
    }

    public void KichBan() {
        StartCoroutine(Delay());

    }

    IEnumerator Delay() {

        yield return new WaitForSeconds(1f);
        // check must be 7 before DelayScrpt1 starts, because that coroutine picks its branch from
        // check on entry.
        check=7;
        StartCoroutine(DelayScrpt1());
    }
    IEnumerator DelayStart() {
        yield return new WaitForSeconds(3);
        check=1;
        // Moves at 10 units per second in +x, and Update's state 1 compares this body against
        // tagetByke.
        byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity=new Vector2(10, 0);


    }
    void Update() {
        if (check==1) {
            Vector3 pos1=byke.transform.GetChild(0).transform.position;
            // With tagetByke at x 5, the frame the bike reaches 5.1 moves the scene to state 2.
            if (pos1.x>=tagetByke.position.x) {
                check=2;
                StartCoroutine(DelayScrpt1());
            }
        }
        if(check==3){
            Vector3 pos3 =car.transform.GetChild(0).transform.position;
            // DelayScrpt1 sent the car in at -10 x, so the test is whether it is at or left of
            // tagetCar.
            if (pos3.x<=tagetCar.position.x){
                check=4;
                StartCoroutine(DelayScrpt1());
            }
        }
        if(check==5){
            Vector3 pos5 =playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.transform.position;
            if (pos5.x>=tagetCar.position.x){
                check=6;
                sound.SetActive(false);
                Debug.Log("cccccxx");
                playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
                playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 180, 0);
                // Zeroing the local position and then translating along the now-turned axes gives
                // a fixed seated offset, wherever the walk left her.
                playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.localPosition = Vector3.zero;
              playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0.5f, -0.5f, 0);
              playerGirl.GetComponent<CapsuleCollider2D>().enabled=false;
              playerGirl.GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Kinematic;
              // Once parented to the car body she moves with it, which lets state 11 test her x
              // while the car drives.
              playerGirl.transform.SetParent(car.transform.GetChild(0));
              playerGirl.transform.localPosition=Vector2.zero;
              // No code moves check past 6 by itself, so the scene waits here until KichBan runs.
              Uimanager.instance.OnOnCompleteStartStory();
            }
        }
        if(check == 8)
        {
            Vector3 pos8 = playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.transform.position;
            // The boy stops 0.9 short of tagetCar: with tagetCar at 4, state 9 starts at x 3.1.
            if (pos8.x >= tagetCar.position.x-0.9f)
            {
                check = 9;
                StartCoroutine(DelayScrpt1());
            }
        }
        if (check == 10)
        {
            // While check is 10, cau is snapped every frame to the boy's left-hand bone, so the
            // animation carries it.
            cau.transform.position=playerBoy.GetComponent<Playerlv3>().amin.GetBoneTransform(HumanBodyBones.LeftHand).position;

        }
        if (check == 11)
        {
            Vector3 pos = playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.transform.position;
            // The car driving at -30 carries her back, and state 12 is reached once she is within
            // 2 of tagetCar. Because state 12 has no branch, this happens only once.
            if (pos.x <= tagetCar.position.x +2)
            {
                check = 12;
                playerGirl.GetComponent<Playerlv3>().Ondie();
                playerBoyCar.GetComponent<Playerlv3>().Ondie();
                playerGirl.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(-10f,0));
                playerBoyCar.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(-10f, 0));
            }
        }
    }
    /// <summary>
    /// Branches on check at entry, and any value other than 2, 4, 7 or 9 returns with no effect.
    /// Each branch ends by setting the state that Update polls next.
    /// </summary>
    IEnumerator DelayScrpt1() {
        if (check == 2)
        {
            // FreezeAll holds the bike in place until the last step of state 9 releases it.
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.FreezeAll;
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 40, 0);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity=new Vector2(-10, 0);
            check=3;
        } else {
            if (check == 4)
            {
                // The car stays frozen until state 7 removes the constraints.
                car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.FreezeAll;
                playerBoyCar.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
                yield return new WaitForSeconds(1);
                playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
                yield return new WaitForSeconds(1);
                playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -80, 0);
                yield return new WaitForSeconds(1);
                playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("money");
                yield return new WaitForSeconds(1);
                playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
                yield return new WaitForSeconds(1);
                playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("buon");
                yield return new WaitForSeconds(1);
                // These two waits make a two-second pause, so the state-4 branch lasts seven
                // seconds before the girl walks.
                yield return new WaitForSeconds(1);
                playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("walking");
                playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);
                playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -50, 0);

                check=5;
            } else {
                if (check == 7)
                {
                    car.GetComponent<AudioSource>().Play();

                    yield return new WaitForSeconds(1);
                    // A negative x scale mirrors the car body before it drives in +x. State 9
                    // restores scale 1 when the car drives back in -x.
                    car.transform.GetChild(0).gameObject.transform.localScale=new Vector3(-1, 1, 1);
                    // This release is needed because state 4 froze this body.
                    car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.None;
                    car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity=new Vector2(10, 0);
                    yield return new WaitForSeconds(1.5f);
                    playerBoy.GetComponent<Playerlv3>().gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
                    playerBoy.GetComponent<Playerlv3>().Turning(90);
                    playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0, -0.4f, 0);
                    playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
                    playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
                    check=8;
                } else {
                    if (check == 9)
                    {
                        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("idie");

                        playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
                        yield return new WaitForSeconds(0.5f);
                        // Setting 10 partway through turns on Update's hand tracking for cau
                        // during the wind-up. Setting 11 below turns it off.
                        check=10;
                        yield return new WaitForSeconds(1);
                        playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
                        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                        yield return new WaitForSeconds(0.5f);
                        check=11;
                        // cau's first child gets a collider and a new Rigidbody2D, is pushed at 1
                        // in x and is detached, so from then on it moves under physics on its own.
                        cau.transform.GetChild(0).gameObject.GetComponent<BoxCollider2D>().enabled=true;
                        cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
                        cau.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity=new Vector2(1, 0);
                        cau.transform.GetChild(0).transform.SetParent(null);
                        box.SetActive(false);
                        yield return new WaitForSeconds(0.5f);

                        playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
                        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
                        playerBoy.GetComponent<Playerlv3>().Turning(-90);
                        yield return new WaitForSeconds(0.5f);

                        car.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
                        yield return new WaitForSeconds(0.5f);
                        car.transform.GetChild(0).gameObject.transform.localScale=new Vector3(1, 1, 1);
                        // The car returns at -30, three times its arrival speed, while the girl
                        // rides in it toward the state-11 check.
                        car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity=new Vector2(-30, 0);
                        byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.None;
                    }
                }
            }
        }
    }



}

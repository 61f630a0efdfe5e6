/*
 * Plays a scripted cutscene as a state machine driven by the integer check. DelayStart and
 * DelayPlay run timed steps and end by leaving check at an odd value. Each frame, Update tests a
 * position against a target; once the threshold is crossed it raises check to the next even value
 * and restarts the matching coroutine. Start runs the opening chain up to check 8, where Uimanager
 * is notified; Play then continues through the boy's run and throw to the collision at check 11.
 * Characters ride the bike or car by being parented to child 0 of either, with their colliders off
 * and their bodies kinematic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story7 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds whichever Story7 awoke last.
    /// </summary>
    public static Story7 instance;
    public GameObject playerBoy;
    public GameObject playerBoyCar;
    public GameObject playerGirl;
    public GameObject byke;
    public GameObject lovePaticCal;
    public Transform tagetByke;
    public Transform tagetWalking;
    public Transform tagetTakeHand;
    public Material mtGirl;
    public Transform tagetIK;
    public GameObject sky;
    public GameObject car;
    public Transform tagetCar;
    /// <summary>
    /// Stage counter, starting at 0. Even values 0 to 10 select coroutine branches, odd values 1 to
    /// 11 are stages that Update polls, and 12 is the end, which nothing tests.
    /// </summary>
    int check;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // check is 0 here, so only the first branch of DelayStart runs.
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // Update calls DelayStart again at each even stage. The branches are separate ifs, but
        // each one ends by setting an odd value that no later test matches, so one call runs one
        // branch. For example, entering with 0 leaves check at 1, and the check == 2 test below is
        // false.
        if(check == 0)
        {
            Uimanager.instance.isChoose = false;
            // The icon creation and seating below happen a tenth of a second after Start, not in
            // the first frame.
            yield return new WaitForSeconds(0.1f);
            playerBoy.GetComponent<Playerlv3>().CreateIcon();
            playerGirl.GetComponent<Playerlv3>().CreateIcon();
            playerBoyCar.GetComponent<Playerlv3>().CreateIcon();

            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");


            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);

            // With the collider off and the body kinematic, the rider is not pushed by collisions
            // or pulled by gravity, so it moves only with the parent it is attached to next.
            playerBoy.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoy.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            

            // The parent is the bike's first child, whose Rigidbody2D is given a velocity below.
            // The local position and tilt are then set relative to that body.
            playerBoy.transform.SetParent(byke.transform.GetChild(0));
            playerBoy.transform.localPosition = Vector2.zero;
            playerBoy.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            playerBoy.transform.localEulerAngles = new Vector3(0, 0, -5f);



            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
            // Swaps the material of the skinned mesh found at child 0 of child 0 for mtGirl.
            playerGirl.transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtGirl;
            playerGirl.transform.SetParent(byke.transform.GetChild(0));
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.transform.localPosition = new Vector3(-0.425f, 0.138f, -1.09f);
            // The second boy is seated in the car one second after the bike riders.
            yield return new WaitForSeconds(1f);

            playerBoyCar.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerBoyCar.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 90, 0);

            playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
            // After being zeroed he moves 0.3 back along his own x axis, because Translate works
            // in local space by default.
            playerBoyCar.transform.localPosition = Vector2.zero;
            playerBoyCar.transform.Translate(-0.3f, 0, 0);

            // Starts the bike rolling right at 10 units per second; at check 1, Update waits until
            // its x reaches tagetByke.
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 1;
        }
        if (check == 2)
        {
            // Freezes the bike in place; it stays frozen until DelayPlay clears the constraints at
            // the throw.
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            yield return new WaitForSeconds(1f);
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);

            // Resets each root's rotation, turns the animator object to 90 on Y, lowers it 0.22
            // along its own y axis and switches it to walking.
            playerBoy.GetComponent<Playerlv3>().gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
            playerBoy.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);

            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0, -0.22f, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);

            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            // Slows the walk animation; DelayPlay sets speed back to 1 when he runs.
            playerBoy.GetComponent<Playerlv3>().amin.speed = 0.7f;


            playerGirl.GetComponent<Playerlv3>().gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
            playerGirl.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);

            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(-0.8f, -0.22f, 0);
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);

            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("walking");




            // Adds EnamyIK at runtime with hand weight 1 and tagetIK as the left hand. The girl's
            // copy follows 0.2 s later and gets the same target, which Update moves every frame.
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().handValue = 1f;
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;

            yield return new WaitForSeconds(0.2f);
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().handValue = 1.0f;
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
            // Loop is set before Play runs two seconds later, so the track repeats until Stop at
            // stage 4.
            SoundManager.instance.sadLoveStory.loop = true;
            yield return new WaitForSeconds(2f);

            SoundManager.instance.sadLoveStory.Play();
            sky.GetComponent<Animator>().enabled = true;

            // Update now waits for the first child of the boy's animator object to reach
            // tagetWalking.
            check = 3;
        }
        if (check == 4)
        {
            // Both IK components are disabled before the two characters switch to sitting.
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().enabled = false;
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().enabled = false;

            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");

            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0, -0.2f, 0);




            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");

            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0, -0.2f, 0.38f);
            yield return new WaitForSeconds(3f);
            // Tilts about Z by 11 and -8 degrees; the opposite rotations after the particles end
            // restore both poses.
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, 11f);
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, -8f);
            lovePaticCal.SetActive(true);
            yield return new WaitForSeconds(12f);
            sky.SetActive(false);
            SoundManager.instance.sadLoveStory.Stop();
            // Mirrors the car through a negative x scale and drives it right at 6. About nine
            // seconds later it is flipped back and sent left at 10, and at check 5 Update stops it
            // at tagetCar.
            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(6, 0);

            yield return new WaitForSeconds(2f);
            lovePaticCal.SetActive(false);
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, -11f);
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, 8f);

            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0.1f, 0, 0);
            yield return new WaitForSeconds(1);
            // Shows a run of icon keys through Loadicon, spaced 1 to 2 seconds apart.
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(2f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("xe");
            yield return new WaitForSeconds(1.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("nomoney");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("buon");
            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 1, 1);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
            check = 5;
        }
        if (check == 6)
        {
            // Freezes the car at tagetCar; DelayPlay clears this constraint when the car leaves.
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            // The girl walks toward the car; at check 7, Update compares her animator object's x
            // with tagetCar.
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);

            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 90, 0);
            check = 7;
        }
        if (check == 8)
        {
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            // Rotating by 180 from the 90 set at stage 6 turns her the other way.
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 180, 0);
            // Zeroing first discards the offsets left by earlier Translate calls on the animator
            // object before the new offset is applied.
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.localPosition = Vector3.zero;

            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0.5f, -0.5f, 0);

            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            // Once parented to the car body, she moves with it in DelayPlay.
            playerGirl.transform.SetParent(car.transform.GetChild(0));
            playerGirl.transform.localPosition = Vector2.zero;

            // Ends the DelayStart chain; check stays at 8 until Play is called.
            Uimanager.instance.OnOnCompleteStartStory();
        }



    }
    /// <summary>
    /// Runs the second half. DelayPlay acts only when check is 8 or 10; at any other value the
    /// coroutine ends at once.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        if (check == 8)
        {
            yield return new WaitForSeconds(2f);
            // Mirrors the car, unfreezes it and drives it right at 10 with its AudioSource
            // playing. Four seconds later it is flipped back and sent left at 15.
            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            car.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("buon");
            yield return new WaitForSeconds(2f);
            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 1, 1);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-15, 0);
            yield return new WaitForSeconds(0.5f);
            // Turns the boy's animator object 90 on Y, raises it 0.22 on its own y axis and
            // switches to running at normal speed.
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 90, 0);

            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0, 0.22f, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("run");
            playerBoy.GetComponent<Playerlv3>().amin.speed = 1;

            // Detached from the bike body, so his transform no longer follows it. At check 9,
            // Update waits until he is at or left of the bike's x.
            playerBoy.transform.SetParent(null);
            check = 9;
        }
        if (check == 10)
        {
            playerBoy.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            // Starts the throw. While check is 10, Update pins the bike to tagetTakeHand every
            // frame.
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("nem");
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1);
            yield return new WaitForSeconds(1f);
            // Setting 11 ends that pinning. The launch happens in the same frame, since no yield
            // lies between them.
            check = 11;
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            // Launches the bike at (25, 4); at check 11, Update waits until it is within 1 unit of
            // the car body's x.
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(25, 4);
            yield return new WaitForSeconds(2f);
            playerBoy.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -90, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);

            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch polls one threshold. Changing check before StartCoroutine stops the same
        // test from firing again on the next frame.
        if(check == 1)
        {
            Vector3 pos = byke.transform.GetChild(0).transform.position;
            if(pos.x >= tagetByke.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            Vector3 pos = playerBoy.GetComponent<Playerlv3>().amin.transform.GetChild(0).transform.position;
            if (pos.x >= tagetWalking.position.x)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            Vector3 pos = car.transform.GetChild(0).transform.position;
            if (pos.x <= tagetCar.position.x)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            Vector3 pos = playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.position;
            if (pos.x >= tagetCar.position.x)
            {
                check = 8;
                Debug.Log("cccccxx");
                StartCoroutine(DelayStart());
            }
        }
        if (check == 9)
        {
            Vector3 pos = playerBoy.GetComponent<Playerlv3>().amin.transform.GetChild(0).transform.position;
            if (pos.x <= byke.transform.GetChild(0).transform.position.x)
            {
                check = 10;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 10)
        {
            // Holds the bike at tagetTakeHand during the one-second wait in DelayPlay.
            byke.transform.GetChild(0).transform.position = tagetTakeHand.position;
        }
        if (check == 11)
        {
            Vector3 pos = byke.transform.GetChild(0).transform.position;
            // For example, with the car body at x 20, this fires once the bike reaches x 19.
            if (pos.x >= car.transform.GetChild(0).transform.position.x - 1f)
            {
                check = 12;
                // Disables the wheel joints on the bike's two wheel children and on the car's,
                // then detaches the car's children.
                byke.transform.GetChild(0).GetChild(0).transform.GetComponent<WheelJoint2D>().enabled = false;
                byke.transform.GetChild(0).GetChild(1).transform.GetComponent<WheelJoint2D>().enabled = false;
                car.transform.GetChild(0).GetChild(1).transform.GetComponent<WheelJoint2D>().enabled = false;
                car.transform.GetChild(0).GetChild(0).transform.GetComponent<WheelJoint2D>().enabled = false;
                // Each SetParent(null) removes a child and shifts later indices down, so the
                // repeated GetChild(2) detaches the child that was at index 3, followed by those
                // at 1 and 0. This needs at least four children.
                car.transform.GetChild(0).GetChild(2).gameObject.transform.SetParent(null);
                car.transform.GetChild(0).GetChild(2).gameObject.transform.SetParent(null);
                car.transform.GetChild(0).GetChild(1).gameObject.transform.SetParent(null);
                car.transform.GetChild(0).GetChild(0).gameObject.transform.SetParent(null);
                

                // Calls No on the TNT under the bike's child 2, shifts that object by (0.3, -1.5)
                // on its own axes and detaches it.
                byke.transform.GetChild(0).GetChild(2).transform.GetComponent<TNT>().No();
                byke.transform.GetChild(0).GetChild(2).transform.Translate(0.3f, -1.5f, 0);
                byke.transform.GetChild(0).GetChild(2).transform.SetParent(null);
                // The second boy's collider is restored now; the girl's follows 0.1 s later in
                // DelayFix.
                playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = true;
                Invoke("DelayFix", 0.1f);
                


            }
        }

        // Runs every frame at every stage, placing the shared IK target 0.3 left of and 0.9 above
        // the boy's animator object. For example, (4, 1, 0) gives (3.7, 1.9, 0).
        tagetIK.position = new Vector3(playerBoy.GetComponent<Playerlv3>().amin.transform.position.x - 0.3f, playerBoy.GetComponent<Playerlv3>().amin.transform.position.y + 0.9f, playerBoy.GetComponent<Playerlv3>().amin.transform.position.z);
    }
    /// <summary>
    /// Invoked 0.1 s after the crash: re-enables the girl's collider and moves her by (-0.5, 0.5)
    /// along her own axes.
    /// </summary>
    void DelayFix()
    {
        playerGirl.GetComponent<CapsuleCollider2D>().enabled = true;
        playerGirl.transform.Translate(-0.5f, 0.5f, 0);
    }
}

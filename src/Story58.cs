/*
 * Drives a scripted cutscene through one integer step counter, check, which Update and two
 * coroutines advance in turn. Update polls positions every frame: characters crossing marker
 * transforms, vehicles reaching stop points, and the camera passing fixed x values. On each
 * crossing it bumps check and, where a scene needs timed actions, starts DelayStart or DelayPlay.
 * Those coroutines run only the block matching the current step, pause between actions with
 * WaitForSeconds, and usually set check to the value Update waits on next. Update never starts
 * DelayPlay for step 20, so the second half begins only through a call to the public Play or
 * DelayPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story58 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so any script that reads it before this object's Start has run sees
    /// whatever it held before.
    /// </summary>
    public static Story58 instance;
    /// <summary>
    /// Story step counter shared by Update, DelayStart and DelayPlay; each value selects which
    /// polling block and which coroutine block run. It starts at 0, and every assignment in this
    /// class moves it to a higher value.
    /// </summary>
    int check;
    public Playerlv3 playerGirl;
    public Playerlv3 playerBoyWalk;
    public Playerlv3 playerBoyByke;
    public Playerlv3 playerBoyMoto;
    public Playerlv3 playerBoyCar;
    public Playerlv3 playerBoyTau;
    /// <summary>
    /// Shared hand target: the walking boy's left hand and the girl's right hand both aim at it,
    /// and Update keeps it 0.3 left of and 0.9 above the walking boy while check is below 4.
    /// </summary>
    public Transform tagetIK;
    /// <summary>
    /// Update compares a character's x against camCheck1, camCheck2, camCheck4 and camCheck5 to
    /// decide when camera panning starts.
    /// </summary>
    public Transform camCheck1;
    public Transform camCheck2;
    public Transform camCheck3;
    public Transform camCheck4;
    public Transform camCheck5;
    /// <summary>
    /// Update moves from step 25 to 26 once this marker's x is greater than the girl's.
    /// </summary>
    public Transform stopCheck;
    /// <summary>
    /// tau drives left in step 26 until its x drops below this marker.
    /// </summary>
    public Transform tauCheck;
    public GameObject byke;
    public GameObject moto;
    public GameObject car;
    public GameObject cau;
    public GameObject tau;
    /// <summary>
    /// A vehicle driving left counts as arrived once its body's x is at or below the matching
    /// marker.
    /// </summary>
    public Transform tagetByke;
    public Transform tagetMoto;
    public Transform tagetCar;
    /// <summary>
    /// Its first two children are snapped to the bike boy's hand bones, and one is later carried to
    /// the car body; the third child is hidden in DelayPlay step 20.
    /// </summary>
    public GameObject day;
    // Start is called before the first frame update
    private void Start()
    {
        // check is still 0 here, so the first block of DelayStart is the one that runs.
        instance = this;
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Timed part of steps 0 to 20. Each block tests check at the moment execution reaches it; the
    /// values blocks assign (4, 8, 10, 13, 15, 19) are never tested by a later block, so a run does
    /// not fall through into the next scene.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            playerGirl.IsGirl(true);
            playerGirl.OnWaking(true);
            playerBoyWalk.OnWaking(true);
            // Both walkers get an EnamyIK with handValue 1 on their animator objects, aimed at the
            // same tagetIK, so their hands meet at one point.
            playerBoyWalk.amin.gameObject.AddComponent<EnamyIK>();
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;

            playerGirl.amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetIK;
            // Music is set to loop, and nothing in this class stops it.
            SoundManager.instance.sadLoveStory.loop = true;
            SoundManager.instance.sadLoveStory.Play();
           yield return new WaitForSeconds(0.1f);
            // From here on WaitForSeconds and Time.deltaTime run on scaled time, so every later
            // wait and per-frame move is 1.5 times faster in real time; a 1 s wait lasts about
            // 0.67 s.
            Time.timeScale = 1.5f;
            // Bike rider: seated pose, collider off and body kinematic so gravity and collisions
            // stop acting on him, then parented to the bike's first child so he rides with the
            // body that later gets the velocity.
            playerBoyByke.amin.SetFloat("Blend", 0.25f);
            playerBoyByke.amin.SetTrigger("sitdown");
            playerBoyByke.amin.gameObject.transform.Rotate(0, -90f, 0);
            playerBoyByke.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyByke.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyByke.transform.SetParent(byke.transform.GetChild(0));
            playerBoyByke.transform.localPosition = Vector2.zero;
            // Seat offset in the bike body's local space, with a 5 degree lean about z.
            playerBoyByke.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            playerBoyByke.transform.localEulerAngles = new Vector3(0, 0, -5f);

            // Same seating steps for the motorbike rider, with his own seat offset.
            playerBoyMoto.amin.SetFloat("Blend", 0.25f);
            playerBoyMoto.amin.SetTrigger("sitdown");
            playerBoyMoto.amin.gameObject.transform.Rotate(0, -90f, 0);
            playerBoyMoto.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyMoto.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyMoto.transform.SetParent(moto.transform.GetChild(0));
            playerBoyMoto.transform.localPosition = Vector2.zero;
            playerBoyMoto.transform.localPosition = new Vector3(0.26f, 0.137f, -0.19f);
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, -5f);

            // Car driver is turned with Turning(90) instead of Rotate, parented to the car body,
            // then shifted 0.3 left along his own x axis.
            playerBoyCar.amin.SetTrigger("sitdown");
            playerBoyCar.Turning(90f);
            playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
            playerBoyCar.transform.localPosition = Vector2.zero;
            playerBoyCar.transform.Translate(-0.3f, 0, 0);
        }
        // Step 3, started by Update when the bike reaches tagetByke: the bike body is frozen and
        // the three characters show icons about 1 s apart.
        if (check == 3)
        {
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            // Animators are paused while the icons play. They are re-enabled only after the IK
            // components are destroyed, which releases the hand link before check becomes 4 and
            // Update stops moving tagetIK.
            playerGirl.amin.enabled = false;
            playerBoyWalk.amin.enabled = false;
            playerBoyByke.CreateIcon();
            yield return new WaitForSeconds(1f);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");
            playerGirl.CreateIcon();
            playerBoyWalk.CreateIcon();
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");
            Destroy(playerGirl.amin.gameObject.GetComponent<EnamyIK>());
            Destroy(playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>());
            playerGirl.amin.enabled = true;
            playerBoyWalk.amin.enabled = true;
            playerBoyWalk.amin.SetTrigger("idie");
            // Update now waits for the girl to pass the bike's x.
            check = 4;
        }
        // Step 5: only the girl's animator object is reparented to the bike body, so it rides
        // along while her Playerlv3 root stays behind with its collider off and its body
        // kinematic.
        if (check == 5)
        {
            playerGirl.amin.SetFloat("Blend", 0);
            playerGirl.amin.SetTrigger("sitdown");
            playerGirl.amin.transform.SetParent(byke.transform.GetChild(0));
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.Turning(180f);
            // Seat offset behind the rider, in the bike body's local space.
            playerGirl.amin.transform.localPosition = new Vector3(-0.7f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyWalk.amin.SetFloat("Blend", 4);
            // Bike body is unfrozen, mirrored and sent right at 10 units per second; check stays
            // 5, and Update pans the camera once the rider passes camCheck2.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10,0);
        }

        if (check == 7)
        {
            // Step 7: both bikes are frozen; the motorbike rider's icon appears 0.1 s after
            // CreateIcon and the girl answers 1 s later.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyMoto.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            // Detaching the animator object leaves the girl at her world position; the 0.2 drop
            // and OnWaking set her walking, and step 8 waits for her to pass the motorbike.
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0, -0.2f, 0));
            playerGirl.OnWaking(true);
           check = 8;
        }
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
            // Motorbike leaves to the right at 10 units per second, and step 10 has Update pan the
            // camera until it passes x 70.
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 10;
        }
        // Step 11: after 2 s the car body is mirrored and sent left at 10 units per second, and
        // Update waits for it to reach tagetCar.
        if (check == 11)
        {
            yield return new WaitForSeconds(2f);
            car.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }
        if (check == 12)
        {
            // Step 12 repeats step 7 with the car: both vehicles are frozen, driver and girl
            // exchange icons, and she walks off for step 13.
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0, -0.2f, 0));
            playerGirl.OnWaking(true);
            check = 13;
        }
        if (check == 14)
        {
            // Step 14: the girl turns -90, takes the local offset (0.5, -0.51, 0.5) in the car
            // body, and the car's AudioSource plays as the car drives right.
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.Turning(-90f);
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.amin.transform.SetParent(car.transform.GetChild(0));
            playerGirl.amin.transform.localPosition = Vector2.zero;
            playerGirl.amin.transform.localPosition = new Vector3(0.5f, -0.51f,0.5f);
            yield return new WaitForSeconds(1);
            car.GetComponent<AudioSource>().Play();
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("0");
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            // Update then pans the camera in two legs, to x 90 after camCheck4 and to x 120 after
            // camCheck5.
            check = 15;
        }
        if (check == 18)
        {
            // Step 18, reached when the driver is 3 units before cau: a newly added Rigidbody2D is
            // dynamic with gravity, so cau's first two children start to fall.
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.62f);
            // 0.62 s later the car body is frozen and the driver dies with a 3D push of (3, 0, 0).
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.Ondie();
            playerBoyCar.ShowDP3D();
            playerBoyCar.OnDieFocore3D(new Vector3(3, 0, 0));
            yield return new WaitForSeconds(1f);
            playerGirl.Turning(90);
            playerGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.SetFloat("Blend", 0.14f);
            playerGirl.icon.GetComponent<Icon>().MakeText("Help me... !");
            // Sets up the return: the walking boy at cau x minus 25, the bike at minus 22 and the
            // motorbike at minus 15, all at the motorbike's z, each keeping its own y. Both
            // vehicles are then sent right at 10 units per second.
            playerBoyWalk.amin.transform.position = new Vector3(cau.transform.position.x - 25, playerBoyWalk.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            playerBoyWalk.amin.SetFloat("Blend", 0);
            playerBoyWalk.OnWaking(true);
            byke.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 22, byke.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).transform.localScale = new Vector3(-1, 1, 1);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);

            moto.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 15, moto.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 19;
        }
        // Step 20 ends this half with the girl's lines, the three boys' love icons and the
        // Uimanager call.
        if (check == 20)
        {
            playerGirl.icon.GetComponent<Icon>().MakeText("Help me... !");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().MakeText("Hey baby... !");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().MakeText("Im srory... !");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().MakeText("I Love you... !");
            yield return new WaitForSeconds(1f);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(0.3f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(0.3f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        // A zero-length wait returns control for one frame before the coroutine ends.
        yield return new WaitForSeconds(0);
    }
    public void Play()
    {
        // The step 20 block of DelayPlay is the only code here that moves check past 20.
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Timed part of steps 20 to 29; a block runs only when check matches it at that moment. Update
    /// starts steps 24, 26, 27 and 29 itself.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 20)
        {
            yield return new WaitForSeconds(1f);
            playerBoyByke.OnWaking(true);
            yield return new WaitForSeconds(1.5f);
            playerBoyByke.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            // Animator speed 8 plays the push eight times faster; it returns to 1 after the
            // motorbike is launched.
            playerBoyByke.amin.speed = 8;
            playerBoyByke.amin.SetTrigger("push");
            playerBoyByke.amin.SetFloat("Blend",0);
            yield return new WaitForSeconds(0.3f);
            // Motorbike body is unfrozen and given x velocity 9; its rider dies 0.3 s later.
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(9,0);
            yield return new WaitForSeconds(0.3f);
            Uimanager.instance.timedelay = 30; 
            playerBoyMoto.Ondie();
            playerBoyByke.amin.speed = 1;
            yield return new WaitForSeconds(0.5f);
            // Both day children snap to the bike boy's left hand and the third is hidden; check 21
            // then lets Update fly child 1 to the car.
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            day.transform.GetChild(1).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            playerBoyByke.amin.SetTrigger("nem");
            day.transform.GetChild(2).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.8f);
            // Step 23 replaces step 21 or 22 after 0.8 s, whether or not child 1 has reached the
            // car.
            check = 21;
            yield return new WaitForSeconds(0.8f);
            playerBoyByke.amin.SetFloat("Blend", 1);
            check = 23;
            yield return new WaitForSeconds(1f);
            // Step 23 in Update starts step 24 once this walker is within 1.5 units of the bike
            // boy.
            playerBoyWalk.OnWaking(true);
        }
        if (check == 24)
        {
            // Step 24: a kick, then 0.5 s later the bike boy dies with push (5, 0, 0); check 25
            // makes Update carry day's first child on the walking boy's left hand.
            playerBoyWalk.amin.SetFloat("Blend",0.25f);
            playerBoyWalk.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            playerBoyByke.Ondie();
            playerBoyByke.OnDieFocore3D(new Vector3(5,0,0));
            playerBoyWalk.OnWaking(true);
            yield return new WaitForSeconds(0.8f);
            playerBoyWalk.amin.SetTrigger("idie");
            playerBoyWalk.amin.SetFloat("Blend", 1);
            check = 25;
        }
        if (check == 26)
        {
            playerBoyWalk.amin.SetFloat("Blend", 0.85f);
            yield return new WaitForSeconds(0.8f);
            // Animator.Play jumps straight to the named state without waiting for triggers or
            // transitions.
            playerGirl.amin.Play("leo len");
            playerGirl.amin.transform.SetParent(null);
            yield return new WaitForSeconds(1.3f);
            playerGirl.amin.SetFloat("Blend", 0.85f);
            // Lifts her 0.3 along her own y after leaving the car body, then sets her idle.
            playerGirl.amin.transform.Translate(0, 0.3f, 0);
            playerGirl.amin.Play("idle");
            playerGirl.icon.GetComponent<Icon>().Loadicon("love1");
        }
        // Step 27, reached when tau passes tauCheck: the tau boy turns and shows a love icon, the
        // girl answers, then she turns and runs toward him.
        if (check == 27)
        {
            playerBoyTau.Turning(-90);
            playerBoyTau.amin.SetFloat("Blend", 0.14f);
            playerBoyTau.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyTau.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1f);

            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            playerGirl.Turning(-90f);
            yield return new WaitForSeconds(1.5f);
            playerGirl.amin.SetFloat("Blend", 0);
            // check changes before Run, so Update's step 28 distance test is already live while
            // she runs.
            check = 28;
            playerGirl.Run(true);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerBoyWalk.amin.SetFloat("Blend", 4);
        }
        if (check == 29)
        {
            playerGirl.amin.SetFloat("Blend", 0.85f);
            playerBoyTau.amin.SetFloat("Blend", 0.85f);
            playerGirl.amin.Play("idle");
            yield return new WaitForSeconds(1f);
            // Parenting to tau means step 30's per-frame move in Update carries her along at 3
            // units per second.
            playerGirl.amin.transform.SetParent(tau.transform);
            check = 30;
            // 6 s after step 30 begins, the walking boy gets blend 0.25 and OnWaking(false).
            yield return new WaitForSeconds(6);
            playerBoyWalk.amin.SetFloat("Blend", 0.25f);
            playerBoyWalk.OnWaking(false);
        }
        yield return new WaitForSeconds(0);
    }
    // Update is called once per frame
    void Update()
    {
        // The blocks below are plain ifs, not else-if, so a block that advances check lets the
        // next block run in the same frame; for example, step 0 turning into 1 also moves the
        // camera once.
        if (check < 4)
        {
            tagetIK.position = new Vector3(playerBoyWalk.amin.transform.position.x - 0.3f, playerBoyWalk.amin.transform.position.y + 0.9f, playerBoyWalk.amin.transform.position.z);
        }

        // Step 0 lasts until the walking boy passes camCheck1.
        if (check == 0)
        {
            var plPos = playerBoyWalk.amin.transform.position;
            if (plPos.x > camCheck1.position.x)
            {
                check = 1;
            }
        }
        if (check == 1)
        {
            // Camera pans right at 50 units per second of scaled time; starting at x 0 it would
            // pass 20 after 0.4 s.
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            var camPos = CameraManager.instance.transform.position;
            if (camPos.x > 20)
            {
                // The bike's root is mirrored, while the velocity goes to its first child, the
                // body that carries the rider.
                byke.transform.localScale = new Vector3(-1, 1, 1);
                byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
                check = 2;
            }
        }
        if (check == 2)
        {
            var bykePos = byke.transform.GetChild(0).transform.position;
            // The <= test still counts a body that overshoots tagetByke between frames.
            if (bykePos.x <= tagetByke.position.x)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            var girlPos = playerGirl.amin.transform.position;
            if (girlPos.x > byke.transform.GetChild(0).transform.position.x)
            {
                 // check is set before the coroutine starts because DelayStart picks its block
                 // from check.
                 check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            var plPos = playerBoyByke.amin.transform.position;
            // Camera holds until the bike rider passes camCheck2, then pans to x 50 and sends the
            // motorbike moving left at 10 units per second.
            if (plPos.x> camCheck2.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                var camPos = CameraManager.instance.transform.position;
                if (camPos.x > 50)
                {
                    moto.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
                    moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
                    check = 6;
                }
            }
        }
        if (check == 6)
        {
            var motoPos = moto.transform.GetChild(0).transform.position;
            if (motoPos.x <= tagetMoto.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            var girlPos = playerGirl.amin.transform.position;
            if (girlPos.x > moto.transform.GetChild(0).transform.position.x)
            {
                check = 9;
                StartCoroutine(DelayStart());

            }
        }
        // Step 10 pans straight to x 70 with no marker; DelayStart's step 11 block then waits 2 s
        // before launching the car.
        if (check == 10)
        {
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            var camPos = CameraManager.instance.transform.position;
            if (camPos.x > 70)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            var carPos = car.transform.GetChild(0).transform.position;
            if (carPos.x <= tagetCar.position.x)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 13)
        {
            var girlPos = playerGirl.amin.transform.position;
            if (girlPos.x > car.transform.GetChild(0).transform.position.x)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        // Steps 15 and 16 each wait for the driver to pass a marker before panning, first to x 90
        // and then to x 120.
        if (check == 15)
        {
            var plPos = playerBoyCar.amin.transform.position;
            if (plPos.x > camCheck4.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                var camPos = CameraManager.instance.transform.position;
                if (camPos.x > 90)
                {
                    check = 16;
                }

            }
        }
        if (check == 16)
        {
            var plPos = playerBoyCar.amin.transform.position;
            if (plPos.x > camCheck5.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                var camPos = CameraManager.instance.transform.position;
                if (camPos.x > 120)
                {
                    check = 17;
                }

            }

        }
        if (check == 17)
        {
            var plPos = playerBoyCar.amin.transform.position;
            if (plPos.x > cau.transform.position.x - 3)
            {
                check = 18;
                StartCoroutine(DelayStart());
            }
        }
        // Each vehicle freezes as it nears cau: the bike after 14 units (x-22 to x-8), the
        // motorbike after 9 (x-15 to x-6), that is 1.4 s and 0.9 s of scaled time at 10 units per
        // second.
        if (check == 19)
        {
            var bykePos = byke.transform.GetChild(0).transform.position;
            if (bykePos.x >= cau.transform.position.x - 8)
            {
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            var motoPos = moto.transform.GetChild(0).transform.position;
            if (motoPos.x >= cau.transform.position.x - 6)
            {
                moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            var plPos = playerBoyWalk.amin.transform.GetChild(0).transform.position;
            // The walking boy is measured by his animator's first child; reaching 11 units before
            // cau starts DelayStart's final block.
            if (plPos.x >= cau.transform.position.x - 11)
            {
                playerBoyWalk.amin.SetTrigger("idie");
                check = 20;
                StartCoroutine(DelayStart());
            }

        }
        if (check == 21)
        {
            // Step 21: child 0 follows the bike boy's right hand while child 1 moves toward the
            // car body at 15 units per second; MoveTowards returns the target exactly once within
            // reach, so the equality test ends the flight.
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            day.transform.GetChild(1).position = Vector3.MoveTowards(day.transform.GetChild(1).position, car.transform.GetChild(0).position, 15 * Time.deltaTime);
            if (day.transform.GetChild(1).position == car.transform.GetChild(0).position)
            {
                // Reparenting makes child 1 follow the car body from then on.
                day.transform.GetChild(1).transform.SetParent(car.transform.GetChild(0));
                check = 22;
            }
        }
        if (check == 22)
        {
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 23)
        {
            // Step 23: the car creeps right at 0.25 units per second along its own x while the
            // walking boy approaches the bike boy.
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            car.transform.GetChild(0).Translate(0.25f * Time.deltaTime,0,0);
            var plPos = playerBoyWalk.amin.transform.position;
            if (plPos.x > playerBoyByke.amin.transform.position.x - 1.5f)
            {
                check = 24;
                StartCoroutine(DelayPlay());
            }
         }
        if (check == 25)
        {
            // Step 25: the car moves at 1 unit per second, and the girl's animator object, still
            // parented to the car body, moves with it until stopCheck passes her.
            day.transform.GetChild(0).position = playerBoyWalk.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            car.transform.GetChild(0).Translate(1 * Time.deltaTime, 0, 0);
            var stoprPos = stopCheck.position;
            if (stoprPos.x > playerGirl.amin.transform.position.x)
            {
                check = 26;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 26)
        {
            // Step 26: tau moves left at 3 units per second along its own x.
            tau.transform.Translate(new Vector3(-3 * Time.deltaTime, 0, 0));
            var tauPos = tau.transform.position;
            if (tauPos.x < tauCheck.position.x)
            {
                check = 27;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 28)
        {
            var plPos = playerGirl.amin.transform.position;
            // Step 28 ends once the running girl is within 0.7 units of the tau boy's x.
            if (plPos.x > playerBoyTau.amin.transform.position.x - 0.7f)
            {
                check = 29;
                StartCoroutine(DelayPlay());

            }

        }
        if (check == 30)
        {
            // Step 30 is the last state: tau keeps moving right every frame, and nothing advances
            // check further.
            tau.transform.Translate(new Vector3(3 * Time.deltaTime, 0, 0));
        }
    }
}

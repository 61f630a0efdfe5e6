/*
 * Runs a timed two-part cutscene for one level. Start launches DelayStart, which seats playerMain,
 * gives playerSmoke an EnamyIK that reaches for tagetSmoke, shows the smoke, swaps icons and then
 * calls Uimanager's OnOnCompleteStartStory. Play launches DelayPlay, which throws lap, ghe and ban
 * in turn by adding a Rigidbody2D to each. The private check counter is shared with Update: while
 * it is 1, 3 or 5, the object about to be thrown is pinned to taynem every frame, and the next
 * even value releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story10 : MonoBehaviour
{
    public static Story10 instance;
    public GameObject playerMain;
    public GameObject playerSmoke;
    public GameObject lap;
    public GameObject ghe;
    public GameObject ban;
    /// <summary>
    /// Starts at 0. DelayStart acts only at 0, and DelayPlay walks it from 1 to 6: odd values mean
    /// an object is being held, even values mean it has been thrown.
    /// </summary>
    int check;
    public Transform tagetSmoke;
    public Transform tagetSmokeHand;
    public Transform smoke;
    public Transform taynem;
    public Transform posghecuasmokeboy;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {

        // Once DelayPlay has moved check past 0, a later call does nothing.
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            smoke.gameObject.SetActive(false);
            Camera.main.orthographicSize = 5;
            yield return new WaitForSeconds(1f);
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
            playerSmoke.GetComponent<Playerlv3>().OnSitDown(false);
            playerMain.GetComponent<Playerlv3>().CreateIcon();
            playerSmoke.GetComponent<Playerlv3>().CreateIcon();
            yield return new WaitForSeconds(3f);
            // The component is added at runtime after 4 seconds of waits, then given tagetSmoke as
            // its right-hand target with a weight of 1; the smoke appears in the same frame.
            playerSmoke.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
            playerSmoke.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetSmoke;
            playerSmoke.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            smoke.gameObject.SetActive(true);

            yield return new WaitForSeconds(2f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");

            yield return new WaitForSeconds(2f);
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");

            yield return new WaitForSeconds(2f);
            // Reached about 10 seconds after Start (1 + 3 + 2 + 2 + 2).
            Uimanager.instance.OnOnCompleteStartStory();


        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {


        yield return new WaitForSeconds(1f);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("idie");



        yield return new WaitForSeconds(1f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        // Each of the three throws repeats this block: set the facing, fire "nem", disable the
        // player's CapsuleCollider2D and load the "tucgian" icon. Only the Blend value differs
        // between them.
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        // From here Update pins lap to taynem every frame for the next 0.5 seconds.
        check = 1;

        yield return new WaitForSeconds(0.5f);
        // Adding the Rigidbody2D and moving check to 2 in the same step ends the pinning and hands
        // lap to physics: 10 units/s right, 1 up, spinning at 500 degrees per second.
        lap.AddComponent<Rigidbody2D>();
        lap.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 1f);
        lap.GetComponent<PolygonCollider2D>().enabled = true;
        lap.GetComponent<Rigidbody2D>().angularVelocity = 500;
        check = 2;
        yield return new WaitForSeconds(0.4f);
        SoundManager.instance.hit.Play();



        yield return new WaitForSeconds(0.6f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        check = 3;

        yield return new WaitForSeconds(0.5f);
        ghe.AddComponent<Rigidbody2D>();
        ghe.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        ghe.GetComponent<PolygonCollider2D>().enabled = true;
        ghe.GetComponent<Rigidbody2D>().angularVelocity = 500;
        // Each direct child of posghecuasmokeboy also gets a Rigidbody2D and an enabled
        // PolygonCollider2D, so these children fall under physics at the moment ghe is thrown.
        foreach (Transform g in posghecuasmokeboy)
        {
            g.gameObject.AddComponent<Rigidbody2D>();
            g.GetComponent<PolygonCollider2D>().enabled = true;
        }
        check = 4;
        yield return new WaitForSeconds(0.4f);
        SoundManager.instance.hit.Play();
        yield return new WaitForSeconds(0.6f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1f);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        check = 5;

        yield return new WaitForSeconds(1f);
        ban.AddComponent<Rigidbody2D>();
        // ban is the heaviest and fastest throw: mass 5, 20 units/s right and 3 down, spinning at
        // 1000 degrees per second, released after a full second of being held.
        ban.GetComponent<Rigidbody2D>().mass = 5;
        ban.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -3f);
        ban.GetComponent<PolygonCollider2D>().enabled = true;
        ban.GetComponent<Rigidbody2D>().angularVelocity = 1000;
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.28f);
        check = 6;
        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.hit.Play();
    }


    void Update()
    {
        // Runs every frame whatever the value of check, so the smoke follows tagetSmokeHand even
        // while it is hidden.
        smoke.transform.position = tagetSmokeHand.transform.position;
        if (check == 1)
        {
            lap.transform.position = taynem.position;
        }
        if (check == 3)
        {
            ghe.transform.position = taynem.position;
        }
        if (check == 5)
        {
            ban.transform.position = taynem.position;
        }
    }
}

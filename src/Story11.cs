/*
 * Drives a scripted chase-and-shootout cutscene as a step machine. The private check counter is
 * the shared state: Update polls distances, the camera position and marker transforms, and when a
 * threshold is met it bumps check and restarts DelayStart or DelayPlay. Each of those runs only
 * the branch for the current value, which often advances check to the next value Update is waiting
 * on. DelayStart covers the approach, the fights with enamy1 and enamy2 and the camera pans, and
 * ends at step 16 with OnOnCompleteStartStory. Play then starts the gunfire steps through
 * DelayPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story11 : MonoBehaviour
{
    public static Story11 instance;
    public Playerlv3 enamyMain;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public GameObject enamy3;
    public Transform tagetLeoTuong;
    public Transform tagetCheck2;
    public float distinct;
    /// <summary>
    /// Update waits on 1, 2, 4, 6, 7, 8, 10, 12, 13, 15, 17 and 19, while the coroutines act on the
    /// other values. No coroutine branch handles 13, so Update advances it by itself.
    /// </summary>
    int check;
    public GameObject bullet;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The time scale is global and stays set until DelayPlay restores 1 at step 20. At 1.5
        // every WaitForSeconds passes faster in real time; for example, WaitForSeconds(1f) takes
        // about 0.67 real seconds.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // The branches are plain ifs checked in order. No branch advances check to a value a later
        // branch handles, so one call runs at most one branch.
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            yield return new WaitForSeconds(0.1f);
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.OnWaking(true);
            enamy1.OnWaking(false);
            check = 1;
        }
        if (check == 2)
        {
            enamy1.Run(false);
        }
        if (check == 3)
        {
            // Step 3, reached within 6.5 units: enamyMain jumps at enamy1, the hit sound plays 0.6
            // scaled seconds later and enamy1 dies after 1.1. Check 4 then makes Update watch for
            // tagetLeoTuong.
            enamy1.amin.Play("chay lao nga lv11");
            enamyMain.amin.SetFloat("Blend", 1f);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.1f);
            enamyMain.OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.5f);
            enamy1.Ondie();
            check = 4;
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.Run(true);
        }
        if (check == 5)
        {
            enamyMain.amin.SetFloat("Blend", 2f);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(2f);
            check = 6;
        }
        if (check == 7)
        {
            enamy2.amin.SetFloat("Blend", 0.28f);
            enamy2.amin.gameObject.transform.localEulerAngles = new Vector3(0, -90, 0);
            enamyMain.amin.SetFloat("Blend", 0f);
            enamyMain.Run(true);
        }
        if (check == 8)
        {
            enamy2.amin.SetFloat("Blend", 0f);
            enamy2.Run(false);
        }
        // Step 9, reached within 7 units: both jump, then enamy2 calls Run(false) after 1 second
        // and Run(true) after 2 more. Check 10 then waits for the pair to come within 9 units.
        if (check == 9)
        {
            enamy2.amin.SetFloat("Blend", 1f);
            enamy2.amin.SetTrigger("jump");
            enamyMain.amin.SetFloat("Blend", 3f);
            enamyMain.amin.SetTrigger("jump");

            yield return new WaitForSeconds(1f);
            enamy2.amin.SetFloat("Blend", 0f);
            enamy2.Run(false);

            yield return new WaitForSeconds(2f);
            enamy2.Run(true);
            check = 10;
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0, -90, 0);
        }
        if (check == 11)
        {
            enamyMain.amin.SetFloat("Blend", 4f);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            enamy2.amin.SetFloat("Blend", 2f);
            enamy2.amin.gameObject.transform.localEulerAngles = new Vector3(0, -10, 0);
            enamy2.Ondie();

            yield return new WaitForSeconds(1f);
            // Translate works in the model's local axes and lifts it 0.4 units. The later
            // localPosition assignment clears only the local z, so the lift is kept.
            enamyMain.amin.gameObject.transform.Translate(0, 0.4f, 0);
            yield return new WaitForSeconds(1f);
            enamyMain.amin.SetFloat("Blend", 0f);
            enamyMain.amin.gameObject.transform.localPosition = new Vector3(enamyMain.amin.gameObject.transform.localPosition.x,
            enamyMain.amin.gameObject.transform.localPosition.y, 0);
            enamyMain.Run(true);
            yield return new WaitForSeconds(1f);
            check = 12;
        }
        if (check == 14)
        {
            enamyMain.amin.SetFloat("Blend", 1f);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0, 20, 0);
            check = 15;

        }
        if (check == 16)
        {
            enamy3.GetComponent<GetGun>().DirectionGun(enamyMain.amin.transform.position);
            // Freezing position and rotation keeps enamy3 fixed while it aims. The story start is
            // reported complete one second later, with check left at 16 for Play.
            enamy3.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();

        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Step 16 comes from Play; steps 18 and 20 are started by Update.
        if (check == 16)
        {
            yield return new WaitForSeconds(1f);
            // The aim point is one unit above enamyMain's animated model.
            Vector3 direct = new Vector3(enamyMain.amin.transform.position.x, enamyMain.amin.transform.position.y + 1f, enamyMain.amin.transform.position.z);
            enamy3.GetComponent<GetGun>().DirectionGun(direct);
            enamy3.GetComponent<GetGun>().OnshootDirection(direct, 1);
            enamyMain.amin.SetFloat("Blend", 5f);
            enamyMain.amin.SetTrigger("jump");
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0, 90, 0);

            yield return new WaitForSeconds(1.3f);
            enamyMain.amin.SetFloat("Blend", 0f);
            enamyMain.amin.SetTrigger("run");
            check = 17;
        }
        if (check == 18)
        {
            enamyMain.amin.SetFloat("Blend", 6f);
            enamyMain.amin.SetTrigger("jump");
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0, 90, 0);
            yield return new WaitForSeconds(0.9f);

            Vector3 direct = new Vector3(enamyMain.amin.transform.position.x, enamyMain.amin.transform.position.y + 1f, enamyMain.transform.position.z);
            enamy3.GetComponent<GetGun>().DirectionGun(direct);
            enamy3.GetComponent<GetGun>().OnshootDirection(direct, 1);
            // Looks the shot up by the name Unity gives an instantiated copy of a prefab called
            // Bullet. If several exist, only one of them is returned.
            bullet = GameObject.Find("Bullet(Clone)");
            check = 19;
            yield return new WaitForSeconds(1f);
        }
        if (check == 20)
        {
            yield return new WaitForSeconds(0.15f);
            // Moves the root to where the animated model ended up, keeping this object's z. It
            // then puts the model and the root's third child back at fixed local offsets, so it
            // depends on the child order.
            enamyMain.transform.position = new Vector3(enamyMain.amin.transform.position.x, enamyMain.amin.transform.position.y, transform.position.z);
            enamyMain.amin.transform.localPosition = new Vector3(0, 0, 0.66f);
            enamyMain.transform.GetChild(2).transform.localPosition = new Vector3(0.67f, 0.6f, 0);
            enamyMain.transform.GetChild(2).transform.localEulerAngles = new Vector3(0, 0, 44.681f);
            yield return new WaitForSeconds(0.25f);
            Time.timeScale = 1f;
            // 0.02 is Unity's default of 50 physics steps per second.
            Time.fixedDeltaTime = 0.02f;
        }
    }
    void Update()
    {
        if (check == 1)
        {
            // The thresholds tighten as the scene closes in: 17 units starts enamy1's run, and 6.5
            // starts the fight.
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy1.amin.transform.position) <= 17)
            {
                check = 2;
                // StartCoroutine runs DelayStart at once up to its first yield, so the branch it
                // picks matches the check value just set.
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy1.amin.transform.position) <= 6.5f)
            {
                check = 3;

                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            Vector3 current = enamyMain.amin.transform.position;
            if (current.x >= tagetLeoTuong.position.x)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }

        }
        if (check == 6)
        {
            // Pans the camera right 30 units per scaled second. At 60 real frames per second and
            // time scale 1.5, deltaTime is 0.025, so each frame moves 0.75 units.
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            Vector3 current = CameraManager.instance.transform.position;
            if (current.x >= 19)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }

        }
        if (check == 7)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 13)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 7f)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 10)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 9f)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 12)
        {
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            Vector3 current = CameraManager.instance.transform.position;
            // Reaching x 45.1 sets step 13 without a coroutine; the step-13 branch below then
            // waits for tagetCheck2.
            if (current.x >= 45.1f)
            {
                check = 13;

            }

        }
        if (check == 13)
        {
            Vector3 current = enamyMain.amin.transform.position;
            if (current.x >= tagetCheck2.position.x)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 15)
        {
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            Vector3 current = CameraManager.instance.transform.position;
            if (current.x >= 56)
            {
                check = 16;

                StartCoroutine(DelayStart());
            }

        }
        if (check == 17)
        {
            // The distance is measured to the model held by enamy3's Enamy component, not to
            // enamy3's own transform.
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy3.GetComponent<Enamy>().amin.transform.position) <= 9.5f)
            {
                check = 18;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 19)
        {
            Vector3 current = enamyMain.amin.transform.position;
            // Fires once enamyMain's model is no more than 0.2 units to the right of the bullet.
            if (current.x <= bullet.transform.position.x + 0.2f)
            {
                check = 20;
                StartCoroutine(DelayPlay());
            }
        }

    }


}

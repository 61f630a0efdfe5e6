/*
 * Drives one crowd fighter added at runtime: each frame it compares the x position of its
 * Playerlv3 animator with a target transform's x plus a random offset, and once the fighter has
 * crossed that point it starts one attack coroutine. The black side fires when it is to the right
 * of the point, the other side when it is to the left. The attack picks one of five animation
 * setups, waits, plays the sound, knocks the fighter away through Playerlv3 with a random force
 * and destroys the object. The animator reference is read from Playerlv3 in Start, so Playerlv3
 * must sit on the same object.
 */
using UnityEngine;
using System.Collections;

public class QuanDanhNhau : MonoBehaviour
{
    public Transform taget;
    Animator ami;
    public bool isBlack;
    int check;
    bool call = true;
    // Use this for initialization
    void Start()
    {
        // The animator is cached once; the position tests use its transform, not this object's.
        ami = GetComponent<Playerlv3>().amin;
    }

    // Update is called once per frame
    public void Update()
    {
        // call starts true and is cleared just before the attack starts, so each fighter starts
        // Acttack at most once.
        if (call)
        {
            if (isBlack)
            {
                // The offset is redrawn every frame, so the trigger point jitters within ±2 units;
                // with the target at x=10 and a draw of 1.5, the test passes once the animator is
                // beyond 11.5.
                if (ami.transform.position.x > taget.transform.position.x + Random.Range(-2f, 2f))
                {
                    call = false;
                    check = Random.Range(0, 2);
                    if (check == 0)
                    {
                        StartCoroutine(Acttack());
                    }
                    else
                    {
                        StartCoroutine(Acttack());
                    }

                }
            }
            else
            {
                // Mirror of the black branch: this fighter fires once its x drops below the
                // jittered target.
                if (ami.transform.position.x < taget.transform.position.x+Random.Range(-2f,2f))
                {
                    call = false;
                    check = Random.Range(0, 2);
                    if (check == 0)
                    {
                        StartCoroutine(Acttack());
                    }
                    else
                    {
                        StartCoroutine(Acttack());
                    }

                }
            }

        }

    }
    IEnumerator OnDie()
    {
        yield return new WaitForSeconds(.3f);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(2f, 6f), 0));
        Destroy(gameObject, 2.5f);
    }
    IEnumerator Acttack()
    {
        // The integer range excludes 5, so rd is 0 to 4; only rd 1 switches the trigger to "kick",
        // and the others keep "jump" with their own Blend value and delay.
        int rd = Random.Range(0, 5);
        float time = 0;
        float tf = 0;
        string anim = "jump";
        if (rd == 0)
        {
            tf = 8f;
            time = 1.8f;
        }
        if (rd == 1)
        {
            anim = "kick";
            time = 1.3f;
            tf = 0.25f;
        }
        if (rd == 2)
        {
            time = 1.2f;
            tf = 7f;
        }
        if (rd == 3)
        {
            time = 1.3f;
            tf = 5f;
        }
        if (rd == 4)
        {
            time = 1.8f;
            tf = 11f;
        }
        // Trigger and Blend are set together, and time is the delay before the knock-down; for
        // example, rd 4 jumps with Blend 11 and falls after 1.8 s.
        GetComponent<Playerlv3>().amin.SetTrigger(anim);
        GetComponent<Playerlv3>().amin.SetFloat("Blend", tf);
        yield return new WaitForSeconds(time);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        // The knock-back has a random x in [-5, 5] and an upward y in [1, 5]; the object is
        // removed 3 s later.
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(1f, 5f), 0));
        Destroy(gameObject, 3f);
    }
}

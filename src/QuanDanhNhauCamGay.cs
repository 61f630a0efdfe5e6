/*
 * A character driven by Playerlv3 gets a bat and makes one timed attack on a shared target.
 * Story46 adds it with AddComponent and sets bat, isBlack and taget at once, so they are set
 * before Start runs. Start puts the bat in the right hand. Update checks each frame whether the
 * character has passed the target's x, plus a random jitter, from its own side. Once that is true,
 * call blocks further checks and Acttack plays a kick, launches part of the bat away and destroys
 * the character after 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class QuanDanhNhauCamGay : MonoBehaviour
{
    public Transform taget;
    public GameObject bat;
    private Animator ami;
    public bool isBlack;
    private int check;
    /// <summary>
    /// Cleared just before the coroutine starts, so each character attacks at most once.
    /// </summary>
    private bool call = true;

    // Start is called before the first frame update
    void Start()
    {
        ami = GetComponent<Playerlv3>().amin;
        // The bat moves to the hand before SetParent, which keeps world position by default, so
        // the bat sits at the bone and then follows it.
        bat.transform.position = ami.GetBoneTransform(HumanBodyBones.RightHand).position;
        bat.transform.SetParent(ami.GetBoneTransform(HumanBodyBones.RightHand));
    }
    public void Add()
    {
    }
    // Update is called once per frame
    public void Update()
    {
        if (call)
        {

            if (isBlack)
            {
                // A new offset in [-1.5, 1.5] is drawn each frame, so the trigger point varies.
                // For example, with the target at x 10 and an offset of -1.2, the black side fires
                // once its x passes 8.8.
                if (ami.transform.position.x > taget.transform.position.x + Random.Range(-1.5f, 1.5f))
                {
                    call = false;
                    // The integer Range excludes its maximum, so check is 0 or 1.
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
                // This is the mirror of the black case: the other side approaches from the right,
                // so it fires once its x drops below the jittered target.
                if (ami.transform.position.x < taget.transform.position.x + Random.Range(-1.5f, 1.5f))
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
        yield return new WaitForSeconds(0.3f);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5), Random.Range(2f, 6), 0));
        Destroy(gameObject, 3f);
    }
    IEnumerator Acttack()
    {
        // The same Playerlv3 component that supplied ami drives the kick. Turning takes 0 for
        // black and 180 for the other side, so each one faces the way it came from.
        GetComponent<Playerlv3>().amin.SetTrigger("kick");
        GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
        if (isBlack)
        {
            GetComponent<Playerlv3>().Turning(0);
        }
        else
        {
            GetComponent<Playerlv3>().Turning(180);
        }
        // This matches the 0.95 s kick wait in Story46, so the hit sound lines up with the kick
        // animation.
        yield return new WaitForSeconds(0.95f);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        // The bat's first grandchild needs at least one child level under the bat, or GetChild
        // throws. It gets a Rigidbody with integer velocities drawn from -5..4 on x and 7..14 on
        // y, plus a fixed spin.
        bat.transform.GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody>();
        bat.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-5, 5), Random.Range(7, 15), 0);
        bat.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(100, 100, 100);
        Destroy(bat.transform.GetChild(0).GetChild(0).gameObject, 2.5f);
        // The piece is unparented after its 2.5 s destroy is queued, so it flies free of the hand
        // and of the character, which is destroyed at 3 s.
        bat.transform.GetChild(0).GetChild(0).SetParent(null);
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-10f, 10), Random.Range(1f, 10), 0));
        Destroy(gameObject, 3f);
    }
}

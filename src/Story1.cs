/*
 * Plays a short scripted scene. Start gives two characters dance and slip animations and turns the
 * UI choice off for four seconds. KichBan makes the slipping character run with a TNT copy held at
 * its hand. Update then steps through checkrun: the real TNT appears where the copy reaches it,
 * and the character turns back. On its return, BackDelay runs a timed sequence on the TNT, the
 * home children and loa.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story1 : MonoBehaviour
{
    public static Story1 instance;
    public GameObject playerDance;
    public GameObject playerSlip;
    public GameObject tnt;
    public GameObject tntTake;
    public Transform hand;
    public GameObject loa;
    public GameObject paticcal;
    public GameObject paticcalloa;
    public GameObject home;
    /// <summary>
    /// Step counter read by Update: 0 idle, 1 carrying, 2 returning, 3 finished. Reaching 3 stops
    /// both checks from firing again.
    /// </summary>
    int checkrun;
    private void Awake()
    {
        instance = this;

    }
    /// <summary>
    /// The two waits add up to four seconds before the choice input is turned back on.
    /// </summary>
    IEnumerator DelayStart()
    {
        yield return new WaitForSeconds(3);
        yield return new WaitForSeconds(1f);
        Uimanager.instance.isChoose = true;
        Uimanager.instance.OnOnCompleteStartStory();
    }
    private void Start()
    {
        Uimanager.instance.isChoose = false;
        playerDance.GetComponent<Playerlv3>().amin.SetTrigger("dance");
        playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("slip");
        playerSlip.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0,-90,0);
        StartCoroutine(DelayStart());
    }

    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2f);
        tntTake.gameObject.SetActive(true);
        checkrun = 1;
        playerSlip.GetComponent<Playerlv3>().amin.SetFloat("Blend",0);
        playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("run");
        yield return 0;
    }
    private void Update()
    {
        if (checkrun == 1)
        {
            tntTake.transform.position = hand.position;
            // Only x is compared, so the drop happens on the first frame the copy reaches or
            // passes the placed TNT's x; this expects the run to head toward larger x.
            if (tntTake.transform.position.x >= tnt.transform.position.x)
            {
                tnt.SetActive(true);

                tntTake.SetActive(false);
                playerSlip.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 180, 0);
                checkrun = 2;
            }
        }
        // This is not an else, so the return check can run in the same frame that step 1 switches
        // to 2.
        if (checkrun == 2)
        {
            // The 0.5 slack lets the check fire as the hand comes back near the character's own x.
            if (hand.transform.position.x <= playerSlip.transform.position.x + 0.5f)
            {
                playerSlip.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 180, 0);
                playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("slip");
                checkrun = 3;
                StartCoroutine(BackDelay());
            }
        }
    }

    IEnumerator BackDelay()
    {
        paticcal.SetActive(false);
        yield return new WaitForSeconds(2);
        tnt.transform.GetChild(0).GetComponent<TNT>().No();
        yield return new WaitForSeconds(0.2f);
        home.transform.GetChild(0).gameObject.SetActive(false);
        home.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        paticcalloa.SetActive(false);
        loa.GetComponent<AudioSource>().enabled = false;
        yield return 0;
    }
}

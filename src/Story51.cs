/*
 * Drives a scripted scene in which a row of zombies is set up, the players walk to a marker, and
 * then the zombies are released. Start runs DelayStart once to attach and configure a Zombie
 * component on every entry of zb, wake the first three in a staggered order, and move check to 1.
 * Update watches playerDown until it reaches checkP, then sets check to 2 and reruns DelayStart.
 * That second run freezes both players' animators and reports the intro as finished to Uimanager.
 * Play only acts once check is 2: it unfreezes the players, swaps the door children and sets the
 * zombies running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story51 : MonoBehaviour
{
    public static Story51 instance;
    public Playerlv3 playerUp;
    public Playerlv3 playerDown;
    public Playerlv3 playerWC;
    public List<Playerlv3> zb = new List<Playerlv3>();
    public Transform checkP;
    /// <summary>
    /// Stage counter: 0 before setup, 1 while waiting for playerDown to reach checkP, 2 once
    /// reached; only DelayStart's first branch and Update change it.
    /// </summary>
    int check = 0;
    public GameObject sound;
    public Transform tagetdorup;
    public Transform tagetdordow;
    public Transform righT;
    public Transform lefT;
    public Material mtZombie;
    public GameObject patical;
    /// <summary>
    /// Guard so the death sequence in OnZomBieActtack runs only on its first call.
    /// </summary>
    bool isacct = true;
    private void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            for (int i = 0; i < zb.Count; i++)
            {
                zb[i].gameObject.AddComponent<Zombie>();
                zb[i].gameObject.GetComponent<Zombie>().rightTaget = righT;
                zb[i].gameObject.GetComponent<Zombie>().leftTaget = lefT;
                zb[i].gameObject.GetComponent<Zombie>().playerTaget = playerUp.amin.transform;
                zb[i].gameObject.GetComponent<Zombie>().isIdiee = true;
                zb[i].IsZombie(mtZombie);
                zb[i].amin.SetFloat("Blend", 2f);

            }
            // Indexes 0, 1 and 2 are used directly, so zb must hold at least three entries; the
            // half-second waits make them wake one after another.
            zb[0].OnWaking(false);

            yield return new WaitForSeconds(0.5f);
            zb[1].OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            zb[2].OnWaking(false);
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            playerWC.OnSitDown(false);
            check = 1;
        }
        // Reached only through Update's second start of this coroutine; check stays 2 afterwards,
        // which is what lets DelayPlay proceed.
        if (check == 2)
        {
            playerDown.amin.enabled = false;
            playerUp.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            sound.SetActive(false);
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Calling Play before the marker is reached starts this coroutine, but it ends at once
        // without effect.
        if (check == 2)
        {
            yield return new WaitForSeconds(1f);
            playerDown.amin.enabled = true;
            playerUp.amin.enabled = true;
            // Child 0 and child 1 of each door are swapped, hiding one and showing the other; only
            // the lower door is swapped back at the end.
            tagetdorup.transform.GetChild(0).gameObject.SetActive(false);
            tagetdorup.transform.GetChild(1).gameObject.SetActive(true);
            tagetdordow.transform.GetChild(0).gameObject.SetActive(false);
            tagetdordow.transform.GetChild(1).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            playerUp.amin.SetTrigger("idie");
            playerUp.CreateIcon();
            playerDown.CreateIcon();
            yield return new WaitForSeconds(0.05f);
            playerDown.amin.SetTrigger("idie");
            playerUp.icon.GetComponent<Icon>().Loadicon("het");
            playerDown.icon.GetComponent<Icon>().Loadicon("cuoituoi");
            // Zombie 0 gets dt -2 and rotation, zombie 1 gets dt 2, and any other zombie keeps
            // whatever dt it already has.
            for (int i = 0; i < zb.Count; i++)
            {
                zb[i].gameObject.GetComponent<Zombie>().isIdiee = false;
                zb[i].amin.SetFloat("Blend", 4);
                zb[i].Run(false);
                if (i == 0)
                {
                    zb[i].gameObject.GetComponent<Zombie>().dt = -2f;
                    zb[i].gameObject.GetComponent<Zombie>().isRotate = true;
                }
                if (i == 1)
                {
                    zb[i].gameObject.GetComponent<Zombie>().dt = 2f;
                }
            }
            SoundManager.instance.zombie.Play();
            yield return new WaitForSeconds(2f);
            playerWC.CreateIcon();
            yield return new WaitForSeconds(0.01f);

            playerDown.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1f);
            playerWC.icon.GetComponent<Icon>().Loadicon("liec");
            playerDown.OnWaking(false);
            yield return new WaitForSeconds(1);
            playerDown.icon.GetComponent<Icon>().Loadicon("cuoi");
            tagetdordow.transform.GetChild(0).gameObject.SetActive(true);
            tagetdordow.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void OnZomBieActtack()
    {
        if (isacct)
        {
            isacct = false;
            playerUp.Ondie();
            playerUp.ShowDP3D();

            patical.SetActive(true);
            playerUp.OnDieFocore3D(new Vector3(0, 0, 0));
        }
    }
    /// <summary>
    /// Swaps the two children of dor for one second and then restores them, the same child toggle
    /// DelayPlay applies to the doors.
    /// </summary>
    IEnumerator DoorOpen(GameObject dor)
    {
        dor.transform.GetChild(0).gameObject.SetActive(false);
        dor.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        dor.transform.GetChild(0).gameObject.SetActive(true);
        dor.transform.GetChild(1).gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            // Only world x is compared, so the marker triggers once playerDown's animator object
            // is at or past checkP on the x axis, whatever its height.
            var playerx = playerDown.amin.transform.position;
            if (playerx.x >= checkP.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
    }
}

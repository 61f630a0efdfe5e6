/*
 * Runs a scene driven by the private check counter. The opening wakes both players, and Update
 * then waits for playerDown to pass checkP. The rerun of DelayStart freezes both animators, mutes
 * sound and reports to Uimanager. An outside call to Play restarts the animators, opens the doors
 * and activates lua, then plays a timed run of icons and Run calls on playerUp that ends with
 * Ondie on both players.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story50 : MonoBehaviour
{
    public static Story50 instance;
    public  Playerlv3 playerUp, playerDown;
    public Transform checkP;
    int check;
    public GameObject sound,lua;
    public Transform tagetdorup;
    public Transform tagetdordow;
    public Transform tagetWC;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            // Together these waits hold check at 0 for 0.6 s, so Update ignores the player's
            // position until then.
            yield return new WaitForSeconds(0.1f);
            check = 1;
        }
        if (check == 2)
        {
            playerDown.amin.enabled = false;
            playerUp.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            sound.SetActive(false);
            Uimanager.instance.OnOnCompleteStartStory();
        }

    }
    public void Play() { StartCoroutine(DelayPlay()); }
    public IEnumerator DelayPlay()
    {
        if (check == 2)
        {
            yield return new WaitForSeconds(1f);
            playerDown.amin.enabled = true;
            playerUp.amin.enabled = true;
            // The upper door is switched directly and never switched back. The lower one goes
            // through DoorOpen and is restored after one second.
            tagetdorup.transform.GetChild(0).gameObject.SetActive(false);
            tagetdorup.transform.GetChild(1).gameObject.SetActive(true);
            StartCoroutine(DoorOpen(tagetdordow.gameObject));
            yield return new WaitForSeconds(0.7f);
            playerDown.OnDieFocore3D(new Vector3(0, 0));
            // From check 3 on, Update moves lua onto playerUp's animator every frame. Nothing in
            // this class changes check again, so lua keeps following.
            check = 3;
            lua.SetActive(true);
            playerUp.amin.SetFloat("Blend", 1);
            playerUp.Run(false);
            // CreateIcon must run before the Loadicon calls below, which read playerUp.icon.
            playerUp.CreateIcon();
            yield return new WaitForSeconds(.1f);
            playerUp.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            playerDown.Ondie();
            yield return new WaitForSeconds(1f);
            playerUp.icon.GetComponent<Icon>().Loadicon("help");
            playerUp.Run(true);
            yield return new WaitForSeconds(1f);
            playerUp.icon.GetComponent<Icon>().Loadicon("help");
            yield return new WaitForSeconds(0.5f);
            playerUp.icon.GetComponent<Icon>().Loadicon("help");
            playerUp.Run(false);
            yield return new WaitForSeconds(1f);
           
            playerUp.OnDieFocore3D(new Vector3(0,0));
            playerUp.Ondie();
          
        }
    }
    /// <summary>
    /// Swaps the door's first two children for one second and then restores them, so dor needs at
    /// least two children.
    /// </summary>
    private IEnumerator DoorOpen(GameObject dor)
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
            Vector3 playerPos = playerDown.amin.transform.position;
            if (playerPos.x >= checkP.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            lua.transform.position = playerUp.amin.transform.position;
        }
    }
}

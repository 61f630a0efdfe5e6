/*
 * Drives a scripted scene where a gun-holding character shoots at a rope-holding character and a
 * ball. Start registers the singleton and puts the rope character in its drag animation. Half a
 * second later in story mode, Start tells the UI that the story start is complete. KichBan stores
 * a scenario number and starts a coroutine that aims the gun, waits, and fires at points taken
 * from the rope character's or the ball's current position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerTroll9 : MonoBehaviour
{
    // Start is called before the first frame update
    public static ManagerTroll9 instance;
    public int scrpt;
    public GameObject playerGun;
    public GameObject playerRope;
    public GameObject ball;
    void Start()
    {
        instance = this;
        playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", true);
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan(int kb)
    {
        scrpt = kb;
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        // scrpt is read again before each branch, so changing it through KichBan while a branch is
        // waiting can also run a later branch in this same coroutine.
        if (scrpt == 1)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1f);
            playerGun.GetComponent<GetGun>().OnshootDirection(playerRope.transform.position, 1);
        }
        if (scrpt == 2)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1f);
            playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(playerRope.transform.position.x, playerRope.transform.position.y - 1f, playerRope.transform.position.z), 1);
            yield return new WaitForSeconds(1f);
            // After the shot one unit below the rope character, the rope is triggered and the drag
            // animation ends.
            Rope.instance.OnRope();
            playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", false);
        }
        if (scrpt == 3)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(new Vector3(playerRope.transform.position.x, playerRope.transform.position.y + 2.5f, playerRope.transform.position.z));
            yield return new WaitForSeconds(1f);
            playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(playerRope.transform.position.x, playerRope.transform.position.y + 2.5f, playerRope.transform.position.z), 1);
        }
        if (scrpt == 4)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1f);
            playerGun.GetComponent<GetGun>().OnshootDirection(playerRope.transform.position, 1);
            yield return new WaitForSeconds(0.5f);
            playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
            yield return new WaitForSeconds(0.5f);
            playerGun.GetComponent<GetGun>().OnshootDirection(ball.transform.position, 1);
        }
    }    
    // Update is called once per frame
    void Update()
    {
        
    }
}

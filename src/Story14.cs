/*
 * Awake sets the player's "ax" trigger, and Start fixes the ax object in the hand with a set local
 * pose and schedules DelayCall. Play aims and fires playerGun at px, turns the model, and throws
 * the held ax by hiding it and launching an ax2D copy. It then fires again and finally calls
 * OnWaking(false).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story14 : MonoBehaviour
{

    public static Story14 instance;
    public GameObject playerGun;
    public GameObject player;
    public GameObject ball;
    public GameObject ax;
    public GameObject hand;
    public GameObject ax2D;
    public Transform px;
    void Awake()
    {
        instance = this;
        player.GetComponent<Playerlv3>().amin.SetTrigger("ax");

        
    }
    void Start()
    {
        ax.transform.SetParent(hand.transform);
        ax.transform.localPosition = new Vector3(0,0,0);
        ax.transform.localEulerAngles = new Vector3(-17.716f,15.903f,-172.496f);
        // The story is reported complete after 0.5 s only in story mode; otherwise the
        // call comes from elsewhere.
        Invoke("DelayCall", .5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
           Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void Play()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        player.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        yield return new WaitForSeconds(1f);
        playerGun.GetComponent<GetGun>().DirectionGun(px.transform.position);
        playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.transform.position.x, px.position.y, px.transform.position.z), 1);
        // Each Rotate adds -90 about y to the model, so after the second call it faces 180 degrees
        // from where it began.
        player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
        player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        yield return new WaitForSeconds(.6f);
        ax.SetActive(false);
        GameObject a;
        // The copy spawns 1 right and 2 up from the player and flies with velocity (6.5, 10) and a
        // spin of 400 degrees per second.
        a = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
        a.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f,10,0);
        a.GetComponent<Rigidbody2D>().angularVelocity = 400;
    
        
        yield return new WaitForSeconds(.6f);

        // The collider stays a trigger for the first 0.6 s of flight, so the copy passes through
        // overlapping colliders until it starts to collide.
        a.GetComponent<BoxCollider2D>().isTrigger = false;
      
        yield return new WaitForSeconds(1f);
        playerGun.GetComponent<GetGun>().DirectionGun(px.transform.position);
        playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.transform.position.x, px.position.y, px.transform.position.z), 1);
        player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        player.GetComponent<Playerlv3>().OnWaking(false);

    }
}

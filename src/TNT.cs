/*
 * Sets off an explosion when something collides with this object or No is called. Delay hides the
 * object's solid parts and spawns the Boom effect, then briefly enables a circle collider as the
 * blast area, and OnTriggerEnter2D kills any Player-tagged Playerlv3 that collider touches. Which
 * steps run depends on which Story singletons exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TNT : MonoBehaviour
{
    public GameObject Boom;
    public GameObject BoomPr;
    public float dt;
    void Start()
    {
        dt = 0.2f;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
       
        StartCoroutine(Delay());
    }
    public void No()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        if(Story2.instance)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        // Turning off the box collider first stops later collisions on it from restarting the
        // sequence.
        GetComponent<BoxCollider2D>().enabled = false;
        if (!Story4.instance)
        {
            BoomPr = Instantiate(Boom, transform.position, transform.rotation);

        }



        // With Story7 present the sequence stops after spawning the effect, so no blast collider,
        // sound or effect cleanup follows.
        if (Story7.instance == null)
        {
            
            yield return new WaitForSeconds(0.2f);
            if (Story2.instance)
            {
                Story2.instance.EffctTNT();
                
            }
            if (CameraManager.instance)
            {
                
                CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            }
            // The blast is live from 0.2 s to 0.4 s after the trigger, and the spawned effect is
            // deactivated at 2.9 s.
            GetComponent<CircleCollider2D>().enabled = true;
            yield return new WaitForSeconds(0.2f);
            GetComponent<AudioSource>().Play();
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<CircleCollider2D>().enabled = false;
            yield return new WaitForSeconds(2.5f);
            if (BoomPr)
            {
                BoomPr.SetActive(false);

            }
        }
    }
    public void No2()
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") )
        {
            if (collision.GetComponent<Playerlv3>())
            {
                collision.GetComponent<Playerlv3>().Ondie();
                collision.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0,0));
            }
            
                
            
        }
    }
}

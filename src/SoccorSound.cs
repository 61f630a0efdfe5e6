/*
 * Plays collision sounds for a ball: a hit with any velocity component of magnitude 2 or more asks
 * SoundManager for the next soccer hit sound, and objects tagged ax play their own sound only the
 * first time this ball hits them.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoccorSound : MonoBehaviour
{
    List<GameObject> ax = new List<GameObject>();
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (GetComponent<Rigidbody2D>().velocity!=new Vector2(0f,0f))
        {
            if (GetComponent<Rigidbody2D>().velocity.y>=2f || GetComponent<Rigidbody2D>().velocity.y <= -2f || GetComponent<Rigidbody2D>().velocity.x <= -2f || GetComponent<Rigidbody2D>().velocity.x >= 2f)
            {
                if (SoundManager.instance)
                {
                    SoundManager.instance.OnHitSoccor(Vector2.Distance(GetComponent<Rigidbody2D>().velocity, Vector2.zero));
                }
            }
        }
        if (collision.gameObject.tag=="ax")
        {
            bool check = true;
            for (int i = 0; i < ax.Count; i++) 
            {
                if (ax[i]==collision.gameObject)
                {
                    check = false;
                }
            }
            if (check)
            {
                collision.gameObject.GetComponent<AudioSource>().Play();
            }
            // Every hit is recorded, so a later hit on the same ax object finds it in the list and
            // stays silent.
            ax.Add(collision.gameObject);
        }
        
    }
}

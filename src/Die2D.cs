/*
 * Two hazard behaviours: Die2D passes its own Rigidbody2D velocity to a touching player's
 * Playerlv3 death-force call and becomes a Dynamic body when a ball hits it, and Dieth moves
 * toward its target each frame at up to 60 units per second.
 */
using UnityEngine;

public class Die2D : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (collision.gameObject.GetComponent<Playerlv3>())
            {
                collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(GetComponent<Rigidbody2D>().velocity);
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("ball"))
        {
            // Once the body is Dynamic, gravity and collisions move it from then on.
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
public class Dieth : MonoBehaviour 
{
    public Transform taget;
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        if (taget)
        {
            transform.position = Vector3.MoveTowards(transform.position, taget.position, 60f * Time.deltaTime);
        }
    }
}

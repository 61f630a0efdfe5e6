/*
 * When an object tagged "ball" enters this trigger, playerJump's capsule collider is turned off
 * and its jump animation fires. The ball's drag drops to zero and its velocity grows by 15%, so
 * (4, 2) becomes (4.6, 2.3). The check then deactivates itself, so it fires once.
 */
using UnityEngine;

public class JumpCheck : MonoBehaviour
{
    public GameObject playerJump;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ball"))
        {
            playerJump.GetComponent<CapsuleCollider2D>().enabled = false;
            playerJump.GetComponent<Playerlv3>().amin.SetTrigger("jump");
            collision.gameObject.GetComponent<Rigidbody2D>().drag = 0;
            collision.gameObject.GetComponent<Rigidbody2D>().velocity = collision.gameObject.GetComponent<Rigidbody2D>().velocity * 1.15f;
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Tells the player to start its kick when an object tagged "ball" enters this trigger. OnKickBall,
 * reached through the static instance, sets the ball's velocity to focore.
 */
using UnityEngine;

public class KickCheck : MonoBehaviour
{
    public GameObject ball;
    public Playerlv3 player;
    public static KickCheck instance;
    public Vector2 focore;

    // Start is called before the first frame update
    void Start()
    {
        // The static reference stays null until Start runs, so callers reaching it earlier get
        // nothing.
        instance = this;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("ball"))
        {
            player.amin.SetFloat("Blend", 0);
            player.OnKick(collision.gameObject);
        }
    }
    public void OnKickBall()
    {
        ball.GetComponent<Rigidbody2D>().velocity = focore;
    }
}

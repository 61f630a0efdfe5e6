/*
 * Kills Playerlv3 players that collide with or enter this object and pushes them as they die.
 */
using UnityEngine;

public class KillEnamy2D : MonoBehaviour {
    public float speed;
    public  bool isVbCam;

	void Start () {
		
	}


    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A collision needs the Player tag. The push is this body's velocity direction times
        // speed, so velocity (3, 4) with speed 10 gives (6, 8). Without a Rigidbody2D the push is
        // zero.
        if (collision.gameObject.CompareTag("Player"))
        {
            if (collision.gameObject.GetComponent<Playerlv3>())
            {
                collision.gameObject.GetComponent<Playerlv3>().Ondie();
            }
            if (GetComponent<Rigidbody2D>())
            {

                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(GetComponent<Rigidbody2D>().velocity.normalized*speed);
                }
            }
            else
            {
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(Vector2.zero);
                }
            }
            // Vibrate ignores calls during its own shake and cooldown, so hits close together
            // produce one shake.
            if (isVbCam)
            {
                CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            }
        }
        
       

        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The trigger path checks no tag and uses zero force. After the kill it disables the
        // player's CapsuleCollider2D so that capsule no longer collides.
        if(collision.gameObject.GetComponent<Playerlv3>())
        {
            collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(Vector2.zero);
            collision.gameObject.GetComponent<Playerlv3>().Ondie();
            collision.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
        }
    }
}

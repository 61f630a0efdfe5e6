/*
 * Moves a projectile at a fixed velocity and reacts to what it hits by tag. A rope hit stops the
 * rope player's drag animation and calls Rope.OnRope. A Playerlv3 player is killed and pushed, and
 * a wall just stops the bullet. A ball is knocked in a way chosen by whichever of ManagerTroll9 or
 * ManagerTroll8 exists. Each of these hits spawns the bullet effect prefab for one second and
 * destroys the bullet, and OnDestroy spawns one more.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

    public float speed;
    Rigidbody2D rigi;
    public bool isLine;
    public Vector2 direction;
    public GameObject bullet;
    // Use this for initialization
    void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
        SoundManager.instance.shoot.Play();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void FixedUpdate()
    {

        // Velocity is rewritten every physics step, so gravity and collisions never slow the
        // bullet. A line bullet moves along X at speed, and a negative speed sends it left.
        // Otherwise direction is used as is, so its length is the speed.
        if (isLine)
        {
            rigi.velocity = new Vector2(speed, 0);
        }
        else
        {
            rigi.velocity = direction;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The tag checks are separate ifs, not else-ifs. Destroy only takes effect at the end of
        // the frame, so code after it in this method still runs.
        if(collision.gameObject.CompareTag("rope"))
        {
            ManagerTroll9.instance.playerRope.GetComponent<Playerlv3>().amin.SetBool("drag",false);
            GameObject effect = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
            Destroy(effect.gameObject,1f);
            Destroy(this.gameObject);
            Rope.instance.OnRope();
            
        }
        if (collision.gameObject.CompareTag("Player") && collision.GetComponent<Playerlv3>())
        {
            collision.GetComponent<Playerlv3>().Ondie();
            // The bullet's direction doubles as the knockback passed to the dying player.
            collision.GetComponent<Playerlv3>().OnDieFocore2D(direction);
            GameObject effect = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
            Destroy(effect.gameObject, 1f);
            Destroy(this.gameObject);
            if (Rope.instance)
            {
                Rope.instance.OnRope();
            }
        }
        if (collision.gameObject.CompareTag("wall"))
        {
            GameObject effect = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
            Destroy(effect.gameObject, 1f);
            Destroy(this.gameObject);
        }
        if (collision.gameObject.CompareTag("ball"))
        {
            GameObject effect = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
            Destroy(effect.gameObject, 1f);
            Destroy(this.gameObject);
            // In the ManagerTroll9 case the ball takes 1.8 times the bullet direction, so (10, 0)
            // becomes (18, 0).
            if (ManagerTroll9.instance)
            {
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction*1.8f;
            }
            if (ManagerTroll8.instance)
            {
                // In the ManagerTroll8 case the ball first gets a third of the direction, so (9,
                // 0) gives (3, 0). With scrpt 1 nothing more happens.
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction / 3;
                if (ManagerTroll8.instance.scrpt !=1)
                {
                    GameObject well = collision.gameObject.transform.Find("well (1)").gameObject;
                    if (ManagerTroll8.instance.scrpt == 4)
                    {
                        // With scrpt 4 the code only enables the capsule collider on the ball's
                        // sixth child and returns here.
                        collision.gameObject.transform.GetChild(5).gameObject.GetComponent<CapsuleCollider2D>().enabled = true;
                        return;
                    }
                    // An enabled WheelJoint2D means "well (1)" is still attached. The first hit
                    // detaches it and flings it at (4, 4), and with scrpt 2 it also disables that
                    // wheel's collider so it no longer collides.
                    if (well.GetComponent<WheelJoint2D>().enabled)
                    {
                        well.GetComponent<WheelJoint2D>().enabled = false;
                        if (ManagerTroll8.instance.scrpt == 2)
                        {
                            well.GetComponent<CircleCollider2D>().enabled = false;
                            well.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                        }
                        else
                        {
                            well.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                        }
                        
                    }
                    else
                    {
                        // Once "well (1)" is off, a later hit detaches "well (2)" instead.
                        well = collision.gameObject.transform.Find("well (2)").gameObject;
                        well.GetComponent<WheelJoint2D>().enabled = false;
                        if (ManagerTroll8.instance.scrpt == 2)
                        {
                            // With scrpt 2 the ball gets the full direction, the second wheel is
                            // freed and flung, and EnamyCarDie is called. Other scripts push the
                            // ball back with a third of the direction, reversed.
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction;
                            well.GetComponent<CircleCollider2D>().enabled = false;
                            well.GetComponent<CircleCollider2D>().enabled = false;
                            well.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                            ManagerTroll8.instance.EnamyCarDie();
                        }
                        else
                        {
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = -(direction /3);
                        }
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Spawns an effect whenever the bullet is destroyed, so a hit that already spawned one leaves
    /// two effect instances.
    /// </summary>
    void OnDestroy()
    {
        GameObject effect = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
        Destroy(effect.gameObject, 1f);
    }
}

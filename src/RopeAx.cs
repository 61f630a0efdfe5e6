/*
 * Rope hazard that draws a line between two points each frame and kills the first player or armed
 * enemy it touches. The shared call flag allows one kill in all, across both collisions and
 * triggers.
 */
using UnityEngine;

public class RopeAx : MonoBehaviour
{
    public LineRenderer linerd;
    public Transform start;
    public Transform end;
    bool call = true;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Drawing is skipped until the renderer and both end points are assigned.
        if (linerd && start && end)
        {
            linerd.SetPosition(0, start.position);
            linerd.SetPosition(1, end.position);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (call)
            {
                call = false;
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().Ondie();
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0,0));
                }
            }
            // This sits outside the one-shot guard, so every player collision with a hinge joint
            // frees the joint. It also throws the object at a random integer velocity from -5 to 4
            // on each axis.
            if (collision.gameObject.GetComponent<HingeJoint2D>())
            {
                collision.gameObject.GetComponent<HingeJoint2D>().enabled = false;
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-5, 5), Random.Range(-5, 5));
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && call)
        {
            call = false;
            if (collision.gameObject.GetComponent<Playerlv3>())
            {
                collision.gameObject.GetComponent<Playerlv3>().Ondie();
                collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
            }
        }   
        // Objects tagged PlayerGun are killed through their Enamy component rather than through
        // Playerlv3.
        if (collision.gameObject.CompareTag("PlayerGun") && call)
        {
            call = false;
            collision.gameObject.GetComponent<Enamy>().OnDie();
            collision.gameObject.GetComponent<Enamy>().OnDieFocore2D(new Vector2(0,0));
        }
    }
}

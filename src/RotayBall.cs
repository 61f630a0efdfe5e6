/*
 * On a collision with an object tagged "rotay", launches ballToKick according to flags that
 * ManagerTroll5.KichBan sets.
 */
using UnityEngine;

public class RotayBall : MonoBehaviour
{
    public bool isKickBall;
    public bool isKickBallDie;
    public GameObject ballToKick;

    // Start is called before the first frame update
    void Start()
    {
        // Start clears isKickBall but not isKickBallDie, so a kick only happens if the flag is set
        // after this runs.
        isKickBall = false;
    }


    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("rotay"))
        {
            if (isKickBall)
            {
                ballToKick.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 10f);
            }
            // If both flags are set, this later velocity of (4, 15) replaces (-10, 10).
            if (isKickBallDie)
            {
                ballToKick.GetComponent<CircleCollider2D>().isTrigger = true;
                ballToKick.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 15);
                collision.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(-30,0),new Vector2(10, 0));
            }
        }
    }
}

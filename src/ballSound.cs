/*
 * Three small sound triggers that call SoundManager. ballSound plays the next rock hit on a
 * collision where any velocity component has magnitude 2.5 or more. CarSound plays one car sound
 * in the first physics step where the body moves faster than 1 unit per second horizontally.
 * Dominosond plays a domino hit on its first contact with a domino- or ball-tagged object.
 */
using UnityEngine;

public class ballSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (GetComponent<Rigidbody2D>().velocity != new Vector2(0f,0f))
        {
            if (GetComponent<Rigidbody2D>().velocity.y >= 2.5f || GetComponent<Rigidbody2D>().velocity.y <= -2.5f || GetComponent<Rigidbody2D>().velocity.x <= -2.5f || GetComponent<Rigidbody2D>().velocity.x >= 2.5f)
            {
                if (SoundManager.instance)
                {
                    SoundManager.instance.OnHitRock();
                }
            }
        }
    }
}
public class CarSound : MonoBehaviour
{
    private bool isOnCar = true;
    // Start is called before the first frame update
    void Start()
    {

    }
    void FixedUpdate()
    {
        if (isOnCar)
        {
            if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > 1)
            {
                SoundManager.instance.OnCar();
                // Clearing the flag limits the car sound to a single play per object.
                isOnCar = false;
            }
        }
        
    }
}
public class Dominosond : MonoBehaviour
{
    bool ison = true;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "domino" || collision.gameObject.tag == "ball")
        {
            if (ison)
            {
                // The flag is cleared before the speed check, so if the first contact is slower
                // than 0.2 on both axes the domino never sounds.
                ison = false;
                if (GetComponent<Rigidbody2D>().velocity != new Vector2(0f, 0f))
                {
                    if (GetComponent<Rigidbody2D>().velocity.y >= 0.2f || GetComponent<Rigidbody2D>().velocity.y <= -0.2f || GetComponent<Rigidbody2D>().velocity.x <= -0.2f || GetComponent<Rigidbody2D>().velocity.x >= 0.2f)
                    {
                        if (SoundManager.instance)
                        {
                            SoundManager.instance.OnHitDomino();
                        }
                    }
                }
            } 
            
        }
        
    }
}

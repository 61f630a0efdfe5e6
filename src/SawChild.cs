/*
 * Kills a player that touches the saw. The first hit runs Playerlv3's death with a zero death
 * force, plays the saw sound once for the object's lifetime, and reopens the hit after one second.
 * Any touching object with a HingeJoint2D has the joint disabled and is flung.
 */
using UnityEngine;
public class SawChild : MonoBehaviour
{
    // Start is called before the first frame update
    int so;
    float time;
    void Start()
    {
        
    }
    bool call = true;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (call)
            {
                // call blocks repeated death calls until Back resets it one second later.
                call = false;
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().Ondie();
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0f, 0f));
                    if (so == 0)
                    {
                        so = 1;
                        Sound();
                    }
                }
                Invoke("Back", 1f);
            }
            if (collision.gameObject.GetComponent<HingeJoint2D>())
            {
                collision.gameObject.GetComponent<HingeJoint2D>().enabled = false;
                // Random.Range with integer arguments gives each velocity component from -5 to 4.
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-5, 5), Random.Range(-5, 5));
            } 
        }
    }
    void Back()
    {
        call = true;
    }
    void Sound()
    {
        GetComponent<AudioSource>().Play();
    }
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        
    }
}

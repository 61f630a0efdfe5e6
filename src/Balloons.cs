using UnityEngine;

/// <summary>
/// Drops for half a second, then homes on taget at 6 units per second and hides itself once it
/// lands exactly on it.
/// </summary>
public class MotoTaget : MonoBehaviour
{
    public Transform taget;
    float delay;
    float speed = 5;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        delay += Time.deltaTime;
        // delay keeps growing, so the downward push only runs during the first 0.5 seconds after
        // enabling.
        if(delay < 0.5f)
        {
            this.transform.Translate(0, -speed * Time.deltaTime, 0); 
        }
        this.transform.position = Vector3.MoveTowards(this.transform.position, taget.position, 6 * Time.deltaTime);
        // MoveTowards lands exactly on the target, so exact equality is reached and the object is
        // switched off.
        if(this.transform.position == taget.position)
        {
            this.gameObject.SetActive(false);    
        }
    }
}
public class Balloons : MonoBehaviour
{
    public static Balloons instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("car"))
        {
            // Negative gravity makes the balloon rise; it is weakened at 2.5 seconds and zeroed
            // one second later, leaving it drifting.
            GetComponent<Rigidbody2D>().gravityScale = -0.9f;
            GetComponent<Animator>().enabled = true;
            // Each car entry schedules another Roi chain and plays the sound again.
            Invoke("Roi", 2.5f);
            SoundManager.instance.balloon.Play();
        }
    }
    void Roi()
    {
        GetComponent<Rigidbody2D>().gravityScale = -0.8f;
        Invoke("Roi1",1);
    }
    void Roi1()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0f;
    }
}

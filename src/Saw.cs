/*
 * Spins the saw object by speed degrees per second. When something hits this object, it plays the
 * animator's kill trigger at half speed.
 */
using UnityEngine;

public class Saw : MonoBehaviour
{
    public GameObject saw;
    public float speed;
    private int so;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (GetComponent<Animator>())
        {
            GetComponent<Animator>().SetTrigger("kill");
            // so turns to 1 on the first hit, so the sound plays once while the kill trigger fires
            // on every hit.
            if (so == 0)
            {
                so = 1;
                Sound();
            }
            GetComponent<Animator>().speed = 0.5f;
        }
    }

    private void Sound()
    {
        GetComponent<AudioSource>().Play();
    }

    private void SoundChild()
    {
        GetComponent<AudioSource>().Play();
    }
    private void FixedUpdate()
    {
        saw.transform.Rotate(0f, 0f, speed * Time.deltaTime);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

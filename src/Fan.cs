/*
 * Runs a fan that starts on when isplay is set, or turns on at its first collision and then stays
 * on. While on, it spins fanRotay, shows the wind effect, enables its BoxCollider2D and plays
 * audio. Its AreaEffector2D pushes along the way the fan faces.
 */
using UnityEngine;

public class Fan : MonoBehaviour
{
    public Transform fanRotay;
    public GameObject windEffct;
    public float speed;
    public bool isplay;
    public SpriteRenderer sp;
    void Start()
    {
       
        SetFan(isplay);
        // The force follows the sign of the X scale: a positive scale gives 50 and a mirrored fan
        // gives -50.
        GetComponent<AreaEffector2D>().forceMagnitude = (transform.localScale.x > 0) ? 50: -50;
    }
    void SetFan(bool isOn)
    {
         windEffct.SetActive(isOn);
        GetComponent<BoxCollider2D>().enabled = isOn;
        if (isOn)
        {
            //----audio 
            GetComponent<AudioSource>().Play();

        }

        // Green marks a fan that is off, and red one that is on.
        sp.color = (!isOn) ? Color.green : Color.red;
    }
    void Update()
    {
        if (isplay)
            fanRotay.transform.Rotate(0f, 0f, speed*Time.deltaTime);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(!isplay)
        {
            isplay = true;
            SetFan(isplay);
        }
    }
}

/*
 * Draws a two-point line between postSt and postEn every frame. It also plays its sound once, when
 * checkSound first moves faster than 1 unit per second along either axis.
 */
using UnityEngine;

public class ThangBang : MonoBehaviour
{
    public Transform postSt;
    public Transform postEn;
    public LineRenderer line;
    public GameObject checkSound;
    private bool isSound = true;
    // Start is called before the first frame update
    void Start()
    {
        line.positionCount = 2;
    }

    // Update is called once per frame
    void Update()
    {
        line.SetPosition(0, postSt.position);
        line.SetPosition(1, postEn.position);
    }

    private void FixedUpdate()
    {
        if (isSound)
        {
            if (checkSound)
            {
                // Each axis is tested on its own, so a velocity of (0.9, 0.9) does not trigger the
                // sound even though its speed is about 1.27.
                if (checkSound.GetComponent<Rigidbody2D>().velocity.y > 1f || checkSound.GetComponent<Rigidbody2D>().velocity.y < -1f || checkSound.GetComponent<Rigidbody2D>().velocity.x < -1 || checkSound.GetComponent<Rigidbody2D>().velocity.x > 1)
                {
                    GetComponent<AudioSource>().Play();
                    isSound = false;
                }
            }
        }
    }
}

/*
 * Rocks this object back and forth about Z each physics step until ManagerTroll1.isPlay becomes
 * true, and holds it still while ManagerTroll1's script is 4. Other scripts reach it through the
 * static instance set in Start.
 */
using UnityEngine;

public class Balance : MonoBehaviour
{
    public float speed;
   
    public static Balance instance;
    public bool changeRotate = true;
    Vector2 post;
    // Use this for initialization
    void Start()
    {
        instance = this;
        post = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }


    void FixedUpdate()
    {
        if (!ManagerTroll1.isPlay)
        {
            if(ManagerTroll1.instance.script == 4)
            {
                return;
            }
           
            // Quaternion.Angle is unsigned, 0 to 180, so this only measures distance from upright.
            // With speed 2, starting at 90 it goes to 92, flips at the 91 check, falls through 90
            // to 88, flips at 89 and climbs again, so it swings between 88 and 92.
            float angle = Quaternion.Angle(Quaternion.Euler(new Vector3(0, 0, 0)), transform.rotation);
            if (angle > 91)
            {
                changeRotate = false;
            }
            if (angle < 89)
            {
                changeRotate = true;
            }
            transform.Rotate(new Vector3(0f, 0f, !changeRotate ? -speed : speed));

        }
    }
}

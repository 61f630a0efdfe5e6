using UnityEngine;

/// <summary>
/// Moves a character in one of two modes. With isIdiee it patrols and turns at the left and right x
/// bounds. Otherwise it stops once near the player and calls Story51's attack hook.
/// </summary>
public class Zombie : MonoBehaviour
{
    public Transform rightTaget;
    public Transform leftTaget;
    public Transform playerTaget;
    Animator amin;
    public bool isIdiee;
    public bool isStop;
    public bool isRotate;
    public float dt;
    void Start()
    {
        amin = GetComponent<Playerlv3>().amin;
        // Overrides any inspector value, so the stop distance is always 1.5 units past the
        // player's x.
        dt = 1.5f;

    }
    
    // Update is called once per frame
    void Update()
    {
        if (isIdiee)
        {
            // Turning is called on every frame the character stays past a bound, not only once.
            if (amin.transform.position.x >= rightTaget.position.x)
            {
                GetComponent<Playerlv3>().Turning(-90);
            }
            if (amin.transform.position.x <= leftTaget.position.x)
            {
                GetComponent<Playerlv3>().Turning(90);
            }
        }
        else
        {
            if(!isStop)
            {
                if (amin.transform.position.x <= playerTaget.position.x + dt)
                {
                    amin.SetTrigger("idie");
                    amin.SetFloat("Blend", 3);
                    Story51.instance.OnZomBieActtack();
                    if (isRotate)
                    {
                        GetComponent<Playerlv3>().Turning(90);
                    }
                    // Latches the stop, so the trigger and the Story51 call happen only once.
                    isStop = true;
                }
            }
        }
        
    }
}

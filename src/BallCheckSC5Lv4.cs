/*
 * Runs a two-stage sequence each time the ballUp object enters this trigger. The first entry
 * launches ballUp upward, makes it much heavier than ballDown and moves the trigger down. A later
 * entry launches ballDown sideways, sets the direction by the level's script value, and
 * deactivates the trigger.
 */
using UnityEngine;

public class BallCheckSC5Lv4 : MonoBehaviour
{
    public GameObject ballDown;
    public GameObject ballUp;
    public GameObject obJectUp;
    /// <summary>
    /// Picks the stage the next ballUp entry runs. It is cleared after the first stage, and nothing
    /// shown sets it back.
    /// </summary>
    bool isUp=true;
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject==ballUp)
        {
            if (isUp)
            {
                ballUp.GetComponent<Rigidbody2D>().velocity=new Vector2(0,10f);
                ballUp.GetComponent<Rigidbody2D>().mass = 100;
                ballDown.GetComponent<Rigidbody2D>().mass = 1;
                // Translate works in the object's local axes, so this moves the trigger 2 units
                // down relative to its own rotation.
                transform.Translate(0, -2, 0);
                isUp = false;
            }
            else
            {
                // Script 5 sends ballDown right at (5, 10) and clears the player's isMainPlayer
                // flag. Script 4 sends it left at (-5, 10). Any other value only deactivates the
                // trigger.
                if(Managerlv.instance.script==5)
                {
                    ballDown.GetComponent<Rigidbody2D>().velocity=new Vector2(5,10f);
                    ManagerTroll4.instance.player.isMainPlayer = false;
                }
                if (Managerlv.instance.script == 4)
                {
                    ballDown.GetComponent<Rigidbody2D>().velocity=new Vector2(-5,10f);
                }
                gameObject.SetActive(false);
            }
        }
    }
    private void OnEnable()
    {
        obJectUp.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

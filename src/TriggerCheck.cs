using UnityEngine;

/// <summary>
/// Turns off the player's capsule for 0.2 s as it passes through this trigger.
/// </summary>
public class TriggerCheck : MonoBehaviour
{
    private GameObject dataCall;
    // Start is called before the first frame update
    void Start()
    {
        
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.GetComponent<Playerlv3>())
        {
            // Assumes any Playerlv3 also carries a CapsuleCollider2D.
            collision.GetComponent<CapsuleCollider2D>().enabled = false;
            // Only the last player to enter is stored; an earlier one is not re-enabled if another
            // enters within 0.2 s.
            dataCall = collision.gameObject;
            Invoke("OnCallBack", 0.2f);
        }
    }

    private void OnCallBack()
    {
        dataCall.GetComponent<CapsuleCollider2D>().enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

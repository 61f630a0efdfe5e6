using UnityEngine;

public class IsKickCheck : MonoBehaviour
{
    public GameObject ball;
    public Vector2 focore;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Needs a parent with Playerlv3; otherwise the iskick check throws on any ball contact.
        if (collision.gameObject.CompareTag("ball") && // một là điều kiện check va chạm cục bóng
            transform.parent.gameObject.GetComponent<Playerlv3>().iskick // điều kiện check nếu bay tới đá bóng
            )
        {
            // Both managers may exist; each present one gets its own kick path.
            if (ManagerTroll3.instance) 
            {
                ManagerTroll3.instance.OnKickBall(); 
            }
            if (ManagerTroll7.instance)
            {
                KickCheck.instance.OnKickBall();
                // Disabled after the kick so only one kick happens in the level 7 path.
                this.gameObject.SetActive(false);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Matches the collision condition but does nothing on trigger contacts.
        if (collision.gameObject.CompareTag("ball") && // một là điều kiện check va chạm cục bóng
            transform.parent.gameObject.GetComponent<Playerlv3>().iskick // điều kiện check nếu bay tới đá bóng
            )
        {
        }
    }
}

using UnityEngine;

public class RopeAxControll : MonoBehaviour
{
    public static RopeAxControll instance;
    public float timess = 1f;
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
        // Matched by object name, so renaming FireBox stops the release.
        if(collision.name == "FireBox")
        {
            // Every FireBox entry schedules another OnDown; repeated calls just reapply the same
            // settings.
            Invoke("OnDown", timess);
            
        }
    }
    void OnDown()
    {
        // Unfreezes the body and turns the collider solid so it falls and hits things.
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        GetComponent<CircleCollider2D>().isTrigger = false;
    }
}

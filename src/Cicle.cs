using UnityEngine;

/// <summary>
/// On touching a "rotay" object, this ball is launched and the level-5 player stops being the main
/// player.
/// </summary>
public class Cicle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("rotay"))
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(10, 4f);
            ManagerTroll5.instance.player.transform.GetChild(1).gameObject.SetActive(false);
            ManagerTroll5.instance.player.isMainPlayer = false;
            // Turns into a solid collider after launch so it collides instead of passing through.
            GetComponent<CircleCollider2D>().isTrigger = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Enemy character singleton that reacts to hits. Tagged triggers, bullets and ball collisions each
 * call OnDie for the visual death, set an animator trigger and turn off its physics so it reacts
 * only once. OnDieFocore2D instead swaps the model for a separate child rig and launches that rig.
 */
using UnityEngine;

public class Enamy : MonoBehaviour
{
    public Animator amin;
    public static Enamy instance;
    public GameObject blood;
    public Material mtDie;
    public GameObject choseUi;
    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Zeroes the rotation every frame, keeping the body upright whatever forces act on it.
        transform.eulerAngles = new Vector3(0, 0, 0);
    }
    public void OnDie()
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtDie;
        SoundManager.instance.die.Play();
        blood.SetActive(true);
        // Only the first dying enemy with a choseUi assigned is recorded; later ones leave the
        // stored object alone.
        if(Uimanager.instance.dieObject == null  && choseUi != null)
        {
            Uimanager.instance.dieObject = this.gameObject;
        }
    }
    /// <summary>
    /// Relies on child order: child 0 is hidden, child 2 is shown and its first child gets the
    /// velocity, and child 1 gets a fresh Rigidbody2D so it falls.
    /// </summary>
    public void OnDieFocore2D(Vector2 value)
    {
        GetComponent<CapsuleCollider2D>().enabled = false;
        Destroy(GetComponent<Rigidbody2D>());
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
        transform.GetChild(2).transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = value;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("diecheck"))
        {
            OnDie();
            amin.SetTrigger("die");
            Destroy(GetComponent<Rigidbody2D>());
            GetComponent<CapsuleCollider2D>().enabled = false;
        }
        if (collision.CompareTag("bullet"))
        {
            // A bullet only kills when this object also carries a PlayerNogun component.
            if (GetComponent<PlayerNogun>())
            {
                OnDie();
                amin.SetTrigger("diefly");
                Destroy(collision.gameObject);
                var bapp = GameObject.Find("bapbenh");
                bapp.AddComponent<Rigidbody2D>();
                GetComponent<CapsuleCollider2D>().enabled = false;
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("ball"))
        {
            // The Rigidbody2D is removed right below, so ball collisions after it is gone skip
            // this block.
            if (GetComponent<Rigidbody2D>())
            {
                Destroy(GetComponent<Rigidbody2D>());
                OnDie();
                amin.SetTrigger("die");
                GetComponent<CapsuleCollider2D>().enabled = false;
                if (!transform.GetChild(1).gameObject.GetComponent<Rigidbody2D>())
                {
                    transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
                }
            }
        }
    }
}

/*
 * Controls the character being shot at: it runs forward when script 2 starts, turns for script 4,
 * and dies on contact depending on ManagerTroll1.script. Dying switches its Animator to root
 * motion, fires the die trigger and calls SetPosition.OnDie for the material, blood and sound.
 */
using UnityEngine;

public class PlayerIdie : MonoBehaviour
{
    public Animator amin;
    public bool moveOnScript2;
    public static PlayerIdie instance;
    bool script4;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }

    void Update()
    {

    }
    public void OnScript2()
    {
        moveOnScript2 = true;
        amin.SetTrigger("run");
        amin.gameObject.transform.Rotate(new Vector3(0, -90, 0));
    }
    private void FixedUpdate()
    {
        if (moveOnScript2)
        {
            // Runs right at 6 units per second while keeping the fall speed, until x reaches 0;
            // starting at x = -3 that takes about 0.5 s. The +90 turn then undoes OnScript2's -90
            // before the character stops.
            GetComponent<Rigidbody2D>().velocity = new Vector2(6, GetComponent<Rigidbody2D>().velocity.y);
            if (transform.position.x >= 0)
            {
                amin.gameObject.transform.Rotate(new Vector3(0, 90, 0));
                amin.SetTrigger("idie");
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                moveOnScript2 = false;
            }
        }
        if (script4)
        {

        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("bullet"))
        {
            if (ManagerTroll1.instance.script == 1)
            {
                SoundManager.instance.hit.Play();
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                Destroy(collision.gameObject, 0.1f);
                GetComponent<SetPosition>().OnDie();
                Invoke("DelayToDie", 2);
            }
            // In script 3 a bullet kills only once checkCount is 4, which PlayerShoot sets about
            // 0.2 s after its fourth shot, so earlier hits do nothing.
            if(ManagerTroll1.instance.script == 3 && PlayerShoot.instance.checkCount >= 4)
            {
                SoundManager.instance.hit.Play();
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                Destroy(collision.gameObject, 0.1f);
                GetComponent<SetPosition>().OnDie();
                Invoke("DelayToDie", 2);
            }

        }
        if (collision.CompareTag("die"))
        {
            // A die-tagged contact makes the capsule solid. DelayToDie, invoked 2 s after a bullet
            // kill, turns it back into a trigger.
            GetComponent<CapsuleCollider2D>().isTrigger = false;

        }
        if (collision.CompareTag("diecheck"))
        {
            if (ManagerTroll1.instance.script == 2 || ManagerTroll1.instance.script == 4)
            {
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                GetComponent<SetPosition>().OnDie();

            }


        }

    }
    void DelayToDie()
    {
        GetComponent<CapsuleCollider2D>().isTrigger = true;

    }
    public void OnScript4()
    {
        amin.transform.Rotate(new Vector3(0, -140, 0));
        amin.SetTrigger("rundow");
        script4 = true;
    }
}

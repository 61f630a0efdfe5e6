/*
 * Animates the shooter and spawns its bullets for each script: OnShoot fires once, ShootOnScript3
 * fires four rounds, ShootOnScript4 fires twice, and OnFall only swaps the guns. Each of these
 * disables the hand IK and swaps the 2D gun for the 3D one. Update raises the gun while moveGun is
 * set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerShoot : MonoBehaviour
{
    public Transform postBullet;
    public GameObject bullet;
    public Animator amin;
    public GameObject gun;
    public GameObject gun3D;
    bool callScript4 = true;
    public bool moveGun;
    public static PlayerShoot instance;
    public int checkCount;
    bool isLife =true;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }
    public void OnShoot()
    {

        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.SetTrigger("fire");
        Invoke("OnAnimationIdie", 0.5f);
    }
    public IEnumerator ShootOnScript3()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.Play("ban");
        // The first round waits an extra 0.2 s. Later rounds instead set PlayerIdie's ne parameter
        // to the round count for 0.2 s before resetting it to 10.
        if (checkCount == 0)
        {
            yield return new WaitForSeconds(0.2f);

        }
        else
        {
            PlayerIdie.instance.amin.SetInteger("ne", checkCount);

        }
        yield return new WaitForSeconds(0.2f);
        PlayerIdie.instance.amin.SetInteger("ne", 10);
        if (checkCount == 1)
        {
            amin.Play("ngam");
        }
        checkCount++;
        yield return new WaitForSeconds(1.5f);
        // Each round restarts itself as a new coroutine, so four rounds run: 1.9 s for the first
        // and 1.7 s for each other, about 7 s in all. After that, Balance gets its Rigidbody2D and
        // isPlay is set.
        if (checkCount < 4)
        {
            StartCoroutine(ShootOnScript3());
        }
        else
        {
            Balance.instance.gameObject.AddComponent<Rigidbody2D>();
            ManagerTroll1.isPlay = true;
            Invoke("OnAnimationIdie", 0.5f);

        }
    }
    public IEnumerator ShootOnScript4()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        PlayerIdie.instance.amin.applyRootMotion = true;
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        this.amin.Play("ban");
        if (!callScript4)
        {
            amin.Play("ngam");
        }
        yield return new WaitForSeconds(0.2f);
        // callScript4 is true only on the first call, which turns the target through OnScript4 and
        // fires again 2 s later. The second call plays ngam and ends.
        if(callScript4)
        {
            PlayerIdie.instance.OnScript4();
            callScript4 = false;
            yield return new WaitForSeconds(2);
            StartCoroutine(ShootOnScript4());
        }
        
    }
    public IEnumerator OnFall()
    {
        yield return new WaitForSeconds(0.5f);
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        Invoke("OnAnimationIdie", 0.1f);

    }
    public void OnAnimationIdie()
    {
        this.amin.SetTrigger("idie");
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // isLife keeps a later diecheck contact from running OnDie again.
        if (collision.CompareTag("diecheck") && isLife)
        {
            OnDie();
            isLife = false;
        }
        if (collision.CompareTag("die"))
        {

        }
    }
    public void OnDie()
    {
        SoundManager.instance.die.Play();
        amin.SetTrigger("die");
        GetComponent<SetPosition>().OnDie();
        if (ManagerTroll1.instance.script == 4)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(3, 3);
        }
    }
    void Update()
    {
        if (moveGun)
        {
            // The gun moves along its own up axis at 0.7 units per second. For an unrotated gun at
            // y = -1 with postBullet at y = 0.5, it stops past y = 0.3 after about 1.9 s.
            gun.transform.Translate(new Vector2(0, 0.7f * Time.deltaTime));
            Vector3 posGun = gun.transform.position;
            if (posGun.y > postBullet.position.y - 0.2f)
            {
                moveGun = false;
            }
        }
    }
}

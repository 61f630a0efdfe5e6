/*
 * Controls the enemy's gun. While moveGun is set, Update raises the gun until it nears tagetCheck,
 * and the ManagerTroll2 script value then picks idle or shoot. The public methods fire aimed
 * bullets with a recoil coroutine, throw the gun, and play walk then victory on the Enamy animator
 * of the same object.
 */
using System.Collections;
using UnityEngine;

public class GetGun : MonoBehaviour
{
    public bool moveGun;
    public Transform tagetCheck;
    public GameObject gun;
    public GameObject gunMain;
    public float speed;
    public static GetGun instance;
    public GameObject gun2D;
    public Transform postBullet;
    public GameObject bullet;
    Vector3 tagets;
    int again;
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
        if (moveGun)
        {
            // The gun stops 0.2 units below the check point. Only scripts 1 and 2 act on arrival;
            // any other value just clears the flag.
            if (gun.transform.position.y <= tagetCheck.transform.position.y - 0.2f)
            {
                gun.transform.Translate(0, speed * Time.deltaTime, 0);
            }
            else
            {
                moveGun = false;
                if(ManagerTroll2.instance.script == 1)
                {
                    Invoke("OnAnimationIdie", 0f);
                }
                if(ManagerTroll2.instance.script == 2)
                {
                    Invoke("OnShoot", 0.3f);
                }
            }
        }    
    }
    void OnAnimationIdie()
    {
        GetComponent<Enamy>().amin.SetTrigger("idie");
        gunMain.SetActive(true);
        gun.SetActive(false);
    }
    public void OnShoot()
    {
        GetComponent<Enamy>().amin.SetTrigger("fire");
        gunMain.SetActive(true);
        gun.SetActive(false);
        Instantiate(bullet,postBullet.position,Quaternion.identity);
    }

    /// <summary>
    /// The target is kept in tagets so that repeat shots from GunEffct aim at the same point. The
    /// bullet moves along the unit direction scaled to length 20.
    /// </summary>
    public void OnshootDirection(Vector3 taget,int Replay)
    {
        tagets = taget;
        GetComponent<Enamy>().amin.SetTrigger("fire");
        var bull = Instantiate(bullet, postBullet.position, Quaternion.identity);
        bull.GetComponent<Bullet>().isLine= false;
        Vector2 vtDirection = (Vector2)taget - (Vector2)postBullet.position;
        vtDirection = vtDirection.normalized;
        bull.GetComponent<Bullet>().direction = vtDirection *20;
        StartCoroutine(GunEffct(vtDirection, Replay));
    }
    /// <summary>
    /// Decrements first and repeats while rope is still at least 1. Replay 3 fires at 3, 2 and 1
    /// and stops at 0, giving three shots about 1.9 s apart; Replay 0 or 1 gives one shot.
    /// </summary>
    IEnumerator GunEffct(Vector2 vt,int rope)
    {
        rope--;
        for(int i = 0; i < 10; i++)
        {
            if (i < 5)
            {
                // Five steps forward and five back along local z, each a tenth of the direction's
                // x, so the gun ends where it started.
                gun.transform.Translate(0, 0, vt.x / 10);
            }
            else
            {
                gun.transform.Translate(0, 0,-vt.x / 10);
            }
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(1.8f);
        if (rope >= 1)
        {
            OnshootDirection(tagets, rope);  
        }
    }

    public void OnThrow()
    {
        GetComponent<Enamy>().amin.gameObject.GetComponent<EnamyIK>().enabled = false;
        GetComponent<Enamy>().amin.SetTrigger("throw");
        gunMain.SetActive(true);
        gun.SetActive(false);
    }
    public void OnThrowGun()
    {
        gunMain.SetActive(false);
        var gun22 = Instantiate(gun2D,gunMain.transform.position,Quaternion.identity);
        gun22.GetComponent<Rigidbody2D>().velocity = new Vector2(-5,5);
    }
    public void OnWalking()
    {
        GetComponent<Enamy>().amin.SetTrigger("walk");
        Invoke("OnVictory", 4f);
    }
    public void OnVictory()
    {
        GetComponent<Enamy>().amin.gameObject.transform.Rotate(0,-90,0);
        GetComponent<Enamy>().amin.SetTrigger("victory");
    }
    public void DirectionGun(Vector3 pos)
    {
        gun.transform.LookAt(pos);
    }
    float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 diference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        // Angle from +x to vec2 - vec1, negated when vec2 is lower: vec1 (0,0) and vec2 (0,-1)
        // give 90 × -1 = -90.
        return Vector2.Angle(Vector2.right, diference) * sign;
    }
}

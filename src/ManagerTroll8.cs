/*
 * Seats playerMain in the car with its physics and collider disabled, and plays the driving
 * animation. KichBan launches the car and enables its fifth child. For scripts 1 to 4 it also aims
 * playerGun at the car 1 s later. EnamyCarDie kills the driver, detaches it and switches it to its
 * alternate body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll8 : MonoBehaviour
{
    public GameObject playerMain;
    public GameObject playerGun;
    public GameObject car;
    public static ManagerTroll8 instance;
    public int scrpt;
    void Start()
    {
        instance = this;
        // Parenting the player to the car makes it follow the car's movement. The local position
        // is the seat offset inside the car.
        playerMain.transform.SetParent(car.transform);
        playerMain.transform.localPosition = new Vector3(0.39f,0.27f, -0.06f);
        // Level 24 turns the model to yaw 90. Every other level uses -90.
        if(Managerlv.instance.ValueLevel==24)
        {
            playerMain.GetComponent<Playerlv3>().Turning(90);
        }
        else
        {
            playerMain.GetComponent<Playerlv3>().Turning(-90);
        }
        // With the collider off, a kinematic body and every axis frozen, physics cannot move the
        // player, so only the car carries it.
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("driving");
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == 0)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan(int kb)
    {
        scrpt = kb;
        // Scripts 1 to 4 are identical: the car moves right at 7 units/s, and the gun fires with a
        // countrope of 2. Script 5 moves left at 10 units/s and never fires.
        switch (kb)
        {
            case 1:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 2:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 3:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 4:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 5:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0f);
                break;
        }
        // Runs for any script value, including unmatched ones, so the car needs at least five
        // children.
        car.transform.GetChild(4).gameObject.SetActive(true);
    }
    public void EnamyCarDie()
    {
        
        // Ondie runs first, playing the death animation and sound once. Unparenting then stops the
        // body from following the car. A zero velocity leaves the alternate body at rest.
        playerMain.GetComponent<Playerlv3>().Ondie();
        playerMain.transform.SetParent(null);
        playerMain.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
    }
    IEnumerator Delay(int countrope)
    {
        yield return new WaitForSeconds(1);
        // The car's position is read after the 1 s wait, so the shot aims at where the car has
        // moved to. OnshootDirection is called before DirectionGun.
        playerGun.GetComponent<GetGun>().OnshootDirection(car.transform.position, countrope);
        playerGun.GetComponent<GetGun>().DirectionGun(car.transform.position);
    }
}

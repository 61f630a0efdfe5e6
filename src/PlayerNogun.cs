/*
 * Player singleton without a gun. Its PlayGame coroutine acts out the scripted moves for
 * ManagerTroll2 scripts 1 and 3, and Update fires the take animation once the walk brings the
 * player near the enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerNogun : MonoBehaviour
{
    public Animator amin;
    public static PlayerNogun instance;
    public GameObject gunActtack;
    public GameObject gun;
    bool moveToEnamy;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }
    public IEnumerator PlayGame()
    {
        int lv = ManagerTroll2.instance.script;
        if (lv == 1)
        {
            // Thirty steps of 0.3 units up and a 3° turn give 9 units of rise and a 90° turn. Each
            // wait lasts at least one frame, so the loop spans at least 30 frames.
            for (int i = 0; i < 30; i++)
            {
                amin.gameObject.transform.Translate(0,0.3f,0);
                yield return new WaitForSeconds(0.005f);
                amin.gameObject.transform.Rotate(0, 3, 0);
            }
            amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.5f);

            // Disarms the enemy: its IK is turned off, and its held gun gets a body spinning at
            // 400°/s and is detached. This player's own gun and collider then drop out of play.
            GetGun.instance.GetComponent<Enamy>().amin.gameObject.GetComponent<EnamyIK>().enabled = false;
            GetGun.instance.gunMain.gameObject.AddComponent<Rigidbody2D>();
            GetGun.instance.gunMain.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 400;
            GetGun.instance.gunMain.transform.SetParent(null);
            gun.AddComponent<Rigidbody2D>();
            GetComponent<CapsuleCollider2D>().enabled = false;
            yield return new WaitForSeconds(1);
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.005f);
                amin.gameObject.transform.Rotate(0, -3, 0);
            }
        }
        else if (lv == 3)
        {
            // Script 3 turns back 90° in 30 steps of -3° and then starts the walk that Update
            // watches.
            yield return new WaitForSeconds(0.25f);
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.005f);
                amin.gameObject.transform.Rotate(0, -3, 0);
            }
            moveToEnamy = true;
            amin.SetTrigger("walk");
        }
        yield return new WaitForSeconds(0f);
    }
    // Update is called once per frame
    void Update()
    {
        if (moveToEnamy)
        {
            // moveToEnamy is never cleared here, so the take trigger is set again every frame once
            // the player is within 2.5 units left of the enemy or past it.
            if (this.amin.transform.position.x >= Enamy.instance.amin.gameObject.transform.position.x - 2.5f)
            {
                amin.SetTrigger("take");
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("bullet"))
        {
            
        }
    }
}

/*
 * Runs a level whose behaviour depends on a script number from 1 to 4. StartGame stores the
 * number, starts the gun rising and launches DelayStart, which after a delay sets the shooter, the
 * target and the Balance object in motion. The static isPlay flag and the script field are read by
 * PlayerIdie, PlayerShoot and SetPosition to choose their own behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll1 : MonoBehaviour
{
    public PlayerShoot playerShoot;
    public int script =2 ;
    /// <summary>
    /// Static and reset in Awake; while it is false, SetPosition holds objects at their starting x.
    /// </summary>
    public static bool isPlay;
    public List<GameObject> lisUiChoose;
    public static ManagerTroll1 instance;
    void Awake()
    {
        instance = this;
        isPlay = false;
    }
    public void StartGame(int scr)
    {
        script = scr;
        PlayerShoot.instance.moveGun = true;

        StartCoroutine(DelayStart());

    }
    void Start()
    {

        Invoke("DelayCall", 0.5f);



    }
    void DelayCall()
    {
        if ((int)Managerlv.instance.AdModStyle == 0)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public IEnumerator DelayStart()
    {
        // Any value other than 1 to 4 does nothing. Case 3 neither sets isPlay nor adds the
        // Rigidbody2D here; ShootOnScript3 does both after its fourth shot.
        switch (script)
        {
            case 1:
                yield return new WaitForSeconds(2);
                playerShoot.OnShoot();
                Balance.instance.gameObject.AddComponent<Rigidbody2D>();
                isPlay = true;
                break;
            case 2:
                yield return new WaitForSeconds(0.1f);
                isPlay = true;
                Balance.instance.gameObject.AddComponent<Rigidbody2D>();
                playerShoot.OnAnimationIdie();
                PlayerIdie.instance.OnScript2();
                SetPosition.instance.maxDistanceX = 6;
                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.OnFall());

                break;
            case 3:
                yield return new WaitForSeconds(2);

                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.ShootOnScript3());
                break;
            case 4:
                yield return new WaitForSeconds(1);

                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.ShootOnScript4());
                break;
        }
    }
}

/*
 * Runs a scene in which a train slides in and strikes playerDown, using check as a state counter
 * that Update and DelayPlay move from 0 to 4. Start wakes both players, waits five seconds,
 * freezes their animators and tells Uimanager the intro is done. Play unfreezes them and, five
 * seconds later, sets check to 1. From then on, Update moves traind every frame and restarts
 * DelayPlay as playerDown crosses two points tied to the train's first child. Each restart runs
 * the branch that matches the current check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story56 : MonoBehaviour
{
    public static Story56 instance;
    int check = 0;
    public Playerlv3 playerUp, playerDown;
    public GameObject traind;
    private void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {  
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            yield return new WaitForSeconds(5f);
            playerUp.amin.enabled = false;
            playerDown.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if(check==0)
        {  
            playerUp.amin.enabled = true;
            playerDown.amin.enabled = true;
            yield return new WaitForSeconds(5);
            check = 1;
            yield return new WaitForSeconds(1);
            SoundManager.instance.train.Play();
            // Update starts the later steps itself, even while this one waits.
            yield break;
        }
        if (check==2)
        {
            playerDown.CreateIcon();
            yield return new WaitForSeconds(0.01f);
            playerDown.icon.GetComponent<Icon>().Loadicon("het");
            playerDown.Run(false);
            // Set to 3, not 4, so the check == 4 test below is skipped in this same call and the
            // hit waits for Update.
            check = 3;
        }
        if (check==4)
        {
            SoundManager.instance.hitFight.Play();
            playerDown.Ondie();
            playerDown.ShowDP3D();
            playerDown.OnDieFocore3D(new Vector3(-3, 12, 0));
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 1 || check == 2 || check == 3 || check == 4)
        {
            // Translate works in the object's local space by default, so the train moves 18 units
            // per second along its own negative x, and it keeps moving after check reaches 4.
            traind.transform.Translate( -18f * Time.deltaTime, 0,0);
        }
        if (check == 1)
        {
            var playerx = playerDown.amin.transform.position;
            // With the train's first child at x = 30, this fires once playerDown passes x = 20,
            // and the check == 3 test below fires once it passes x = 30.
            if (playerx.x > traind.transform.GetChild(0).transform.position.x-10)
            {
                check = 2;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 3)
        {
            var playerx = playerDown.amin.transform.position;
            if (playerx.x > traind.transform.GetChild(0).transform.position.x)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }
        }
    }
}

/*
 * Runs a scripted scene as steps of the private check counter, moved on by coroutines and by
 * position tests in Update. Start hangs the sword on the enemy's hand, and the opening freezes the
 * enemy mid-swing. Update waits for playerDown to pass checkP, and the rerun of DelayStart then
 * freezes both players and reports to Uimanager. An outside call to Play runs the attack, and
 * Update reruns DelayPlay once playerDown nears tagetWC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story49 : MonoBehaviour
{ public static Story49 instance;
    public  Playerlv3 enamy1, playerUp, playerDown;
    public  GameObject paticcall;
    public  GameObject sword;
  
    public  Transform checkP;
    /// <summary>
    /// Scene step: 0 opening, 1 waiting for checkP, 2 frozen until Play, 3 waiting for tagetWC, 4
    /// final drops. DelayStart and DelayPlay each pick their branch by this value, so it must be
    /// set before either is rerun.
    /// </summary>
    int check;
    public GameObject sound;
    public  Transform tagetdorup;
    public Transform tagetdordow;
    public Transform tagetWC;
    public  Transform suong;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Parenting to the right-hand bone makes the sword follow the enemy's animation;
        // GetBoneTransform needs a humanoid rig on enamy1.amin.
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            enamy1.Turning(180);
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            enamy1.amin.Play("chem cay");
            yield return new WaitForSeconds(0.1f);
            // Disabling the animator 0.1 s into the clip holds that pose until DelayPlay enables
            // it again.
            enamy1.amin.enabled = false;
            check = 1;
        }
        if (check == 2)
        {
            playerDown.amin.enabled = false;
            playerUp.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            sound.SetActive(false);
            Uimanager.instance.OnOnCompleteStartStory();
        }
      
    }
    public void Play() { StartCoroutine(DelayPlay()); }
    public IEnumerator DelayPlay()
    {
        if (check == 2)
        {
            yield return new WaitForSeconds(1f);
            playerDown.amin.enabled = true;
            playerUp.amin.enabled = true;
            StartCoroutine(DoorOpen(tagetdorup.gameObject));
            StartCoroutine(DoorOpen(tagetdordow.gameObject));
            enamy1.amin.enabled = true;
            yield return new WaitForSeconds(0.7f );
            playerUp.Ondie();
            playerUp.OnDieFocore3D(new Vector3(0,0));
            Instantiate(paticcall, playerUp.amin.transform.position, Quaternion.identity);
            SoundManager.instance.hitFight.Play();
            // This is set while the coroutine still has hits to play, so Update can start the
            // check 4 branch alongside them if playerDown reaches tagetWC early.
            check = 3;
            yield return new WaitForSeconds(2f);
        
            // A Rigidbody2D added to suong's first child lets physics move it. Children 1 and 2
            // get theirs in the check 4 branch, one second apart.
            suong.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            playerUp.OnDieFocore3D(new Vector3(0, -10, 0));
            SoundManager.instance.hitFight.Play();
            Instantiate(paticcall, playerUp.amin.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(2f);
        
            playerUp.OnDieFocore3D(new Vector3(0, -10, 0));
            SoundManager.instance.hitFight.Play();
            Instantiate(paticcall, playerUp.amin.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(1f);
        
            enamy1.amin.enabled = false;
            // Update starts the check 4 branch itself when playerDown reaches tagetWC.
            yield break;
        }
        if (check == 4)
        {
            playerDown.GetComponent<Playerlv3>().OnSitDown(false);
            yield return new WaitForSeconds(1f);
            suong.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(1f);
            suong.transform.GetChild(2).gameObject.AddComponent<Rigidbody2D>();
        }
    }
   /// <summary>
   /// Shows the door's second child in place of its first for one second, then swaps back, so dor
   /// needs at least two children.
   /// </summary>
   private IEnumerator DoorOpen(GameObject dor)
    {
        dor.transform.GetChild(0).gameObject.SetActive(false);
        dor.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        dor.transform.GetChild(0).gameObject.SetActive(true);
        dor.transform.GetChild(1).gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
           Vector3 playerPos= playerDown.amin.transform.position;
            if (playerPos.x >= checkP.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            Vector3 playerPos = playerDown.amin.transform.position;
            // Fires 0.4 units before the target: with tagetWC at x = 5, playerDown triggers at x
            // >= 4.6.
            if (playerPos.x >= tagetWC.position.x- 0.4f)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }
        }
    }
}

/*
 * Plays a scripted opening between two Playerlv3 characters, wcBoy and wcBoyTuc, as a state
 * machine on the private field check. Start runs DelayStart for step 0, which ends with wcBoyTuc
 * running. When his animated model reaches checkRun's x, Update sets step 2 and restarts
 * DelayStart, whose step-2 block ends by reporting the opening complete. Play then runs DelayPlay,
 * which turns him around and sets step 3. Update sets step 4 four units left of checkRun and
 * reruns DelayPlay for the final outcome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story4 : MonoBehaviour
{
    public static Story4 instance;
    public GameObject wcBoy;
    public GameObject wcBoyTuc;
    public Transform checkRun;
    public GameObject fart;
    public GameObject bom;
    public Transform WC;
    public GameObject sound;
    private int check;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Uimanager.instance.isChoose = false;
        StartCoroutine(DelayStart());
    }
    private IEnumerator DelayStart()
    {
        // This block ends with check 1, which Update polls; the step-2 block below is skipped on
        // this pass because check is 1, not 2.
        if(check == 0)
        {
            wcBoy.GetComponent<Playerlv3>().OnSitDown(false);
            wcBoy.GetComponent<Playerlv3>().CreateIcon();
            wcBoyTuc.GetComponent<Playerlv3>().CreateIcon();
            yield return new WaitForSeconds(0.3f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(3f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("run");
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 90, 0);
            check = 1;
        }
        if (check == 2)
        {
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("Angry");
            yield return new WaitForSeconds(1f);
            wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("leluoi");
            yield return new WaitForSeconds(1.5f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            // Moves the root to the model's current world x, then puts the model back at a fixed
            // local offset, so the distance walked becomes the root's own position. Check stays 2,
            // which DelayPlay expects.
            wcBoyTuc.transform.position = new Vector3(wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position.x, wcBoyTuc.transform.position.y, wcBoyTuc.transform.position.z);
            wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(0f,-0.533f, 0.66f);  
            yield return new WaitForSeconds(2f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);

        }
    }
    /// <summary>
    /// Has an effect only while check is 2 or 4; otherwise DelayPlay ends at once.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }    
    private IEnumerator DelayPlay()
    {
        if(check == 2)
        {
            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, -90, 0);
            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            check = 3;
        }
        if(check == 4)
        {
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("ram");
            yield return new WaitForSeconds(2f);
            // The collider is disabled two seconds after the ram trigger, just before the fart and
            // the bomb appear.
            wcBoyTuc.GetComponent<CapsuleCollider2D>().enabled = false;
            SoundManager.instance.fart.Play();
            fart.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            bom.SetActive(true);
            bom.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            bom.transform.GetChild(0).GetComponent<TNT>().No();
            yield return new WaitForSeconds(0.2f);
            // Iterating a Transform visits its direct children, so each child of WC gets its own
            // Rigidbody2D and comes under 2D physics separately.
            foreach (Transform toaLet in WC)
            {
                toaLet.gameObject.AddComponent<Rigidbody2D>();
            }
            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            wcBoyTuc.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
        }    
    }    
    void Update()
    {
        // Tests the animated model's x, not the root's, since the root itself does not move during
        // the run.
        if(check == 1)
        {
            Vector3 wcBoy = wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position;
            if(wcBoy.x >= checkRun.transform.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }    
        }
        if(check == 3)
        {
            Vector3 wcBoy = wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position;
            // Leftward mirror of the step-1 test. For example, with checkRun at x 5, step 4 starts
            // once the model's x is 1 or less.
            if(wcBoy.x <= checkRun.transform.position.x - 4)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }    
        }    
    }    
}

/*
 * Scripts an elevator scene with two characters. A single DelayStart timeline sets up the camera
 * and texture, runs the elevator, shows icons and expressions, and starts a repeating fart effect
 * before handing control to Uimanager. Play stops the repeat and runs DelayPlay, which has
 * wcBoyTuc punch wcBoy, step back and kick him away. Update scrolls mt vertically while check is
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story6 : MonoBehaviour
{
    public static Story6 instance;
    public GameObject thangmay, thangMayTang;
    public GameObject wcBoy, wcBoyTuc;
    public Material mt;
    public GameObject paticcalFart;
    public Transform postFart;
    Vector3 postplayer, postplayerA;
    /// <summary>
    /// Update scrolls the texture only while this is 1. No code here sets it.
    /// </summary>
    public int check;
    private bool iscall = true;
    private Vector2 vt = new Vector2();
    /// <summary>
    /// Accumulated vertical texture offset used by Update.
    /// </summary>
    public float delay = 0;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        Camera.main.orthographicSize = 3f;
        Uimanager.instance.isChoose = false;
        // Sets the starting horizontal texture offset. Update reuses the same x value so that only
        // y scrolls.
        mt.mainTextureOffset = new Vector2(-0.355f, 0);
        CameraManager.instance.transform.Translate(0, -3, 0);
        yield return new WaitForSeconds(1f);
        wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.57f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.57f);
        yield return new WaitForSeconds(1f);
        SoundManager.instance.elevator.Play();
        thangmay.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(5f);
        wcBoy.GetComponent<Playerlv3>().CreateIcon();
        wcBoyTuc.GetComponent<Playerlv3>().CreateIcon();
        yield return new WaitForSeconds(2);
        // The icon exists only after CreateIcon was called two seconds earlier.
        wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
       
        StartCoroutine(Fart());
        yield return new WaitForSeconds(2);
        wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");
        wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.72f);
        yield return new WaitForSeconds(2f);
        Uimanager.instance.OnOnCompleteStartStory();
    }
    public IEnumerator Fart()
    {
        GameObject addObj = Instantiate(paticcalFart);
        addObj.transform.position = postFart.position;
        SoundManager.instance.fartShort.Play();
        yield return new WaitForSeconds(5f);
        // Each pass starts the next one after 5 seconds, so particles and sounds repeat until Play
        // clears iscall.
        if (iscall) StartCoroutine(Fart());
    }
    public void Play()
    {
        StopCoroutine(Fart());
        // Clearing iscall ends the chain at the next 5-second check, so one more puff can still
        // come from a pass already waiting.
        iscall = false;
        StartCoroutine(DelayPlay());

    }
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(2f);
        // Moves and turns wcBoyTuc's animator to face wcBoy before the punch trigger.
        wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(0f, -0.533f, 0.66f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("boxing");
        yield return new WaitForSeconds(0.3f);

        wcBoy.GetComponent<Playerlv3>().Ondie();
        wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);

        SoundManager.instance.hit.Play();
        yield return new WaitForSeconds(1f);

        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);

        // Twenty-five steps of 0.06 move wcBoyTuc 1.5 units left over at least a quarter second,
        // to make room for the kick.
        for (int i = 0; i < 25; i++)
        {
            yield return new WaitForSeconds(0.01f);
            wcBoyTuc.transform.Translate(-0.06f, 0, 0);
        }
        
        wcBoyTuc.GetComponent<Playerlv3>().Turning(-90);
        wcBoyTuc.GetComponent<Playerlv3>().amin.Play("Kick");
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.hitFight.Play();
        // The knockback runs after the 0.5 s wait, so the kick animation lands first.
        wcBoy.GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(-10, 5, 0));
        wcBoy.GetComponent<Playerlv3>().ShowDP3D();
        wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");

    }
    private void Update()
    {
        if(check == 1)
        {
            // At 60 fps each frame adds about 0.0017, which is 0.1 per second, so the offset
            // reaches 1 after ten seconds.
            delay += Time.deltaTime/10f;
            mt.mainTextureOffset = new Vector2(-0.355f, delay);
        }
    }
}

/*
 * Plays a short scripted scene between two characters. Start poses the characters and plays music,
 * and KichBan starts a timed sequence. Update then moves an integer state held in check from 1 to
 * 3. In state 1 the boy walks while the gun follows his hand until he passes tagetStand. State 2
 * waits two seconds, then hands over to DelayIK, which fires a projectile at the girl and shakes
 * the gun. OnEndScript and EffctTNT only toggle objects and must be called from elsewhere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story2 : MonoBehaviour {
    public static Story2 instance;
    public GameObject playerBoy, playerGirl;
    public Material mtGirl;
    public GameObject effctLove,effctLhate,effctKhing;
    public Transform tagetStand;
    public Transform hand;
    public GameObject gun, nhager;
    int check;
    float counttime;
    void Awake() {
        instance=this;
    }
// Use this for initialization
    void Start() {

        Uimanager.instance.isChoose=false;
        SoundManager.instance.sadLoveStory.Play();
        playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 90, 0);
        playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
        playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        // Swaps the material on the first child of the girl's first child, so the hierarchy must
        // keep a SkinnedMeshRenderer at that path.
        playerGirl.transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtGirl;
    }

    public void KichBan() {
        StartCoroutine(Delay());

    }

    IEnumerator Delay() {

        yield return new WaitForSeconds(1f);
        Messenger.instance.gameObject.SetActive(false);
        gun.gameObject.SetActive(true);
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");

        // Setting check to 1 starts Update's walking branch; until KichBan runs, check is 0 and
        // Update does nothing.
        check=1;
        yield return 0;
    }
    public void EffctTNT() {
        nhager.transform.GetChild(0).gameObject.SetActive(true);
        nhager.transform.GetChild(1).gameObject.SetActive(false);

    }
    void Update() {
        if (check==1) {
            // The gun is placed at the hand every frame instead of being parented, so it follows
            // the walking animation.
            gun.transform.position=hand.transform.position;

            Vector3 posa=playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.position;
            // Fires once the boy's animator object is at or left of tagetStand, so he is expected
            // to walk toward decreasing x.
            if (posa.x<=tagetStand.transform.position.x) {
                playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("gun");
                check=2;
            }

        }
        // Not an else-if, so the frame that sets check to 2 also runs this block and starts
        // counting.
        if (check==2) {

            counttime+=Time.deltaTime;
            // counttime is never reset, so this wait happens once. For example, 1.98 plus a 0.03
            // frame reaches 2.01, check becomes 3, and no branch of Update runs after that.
            if (counttime>=2) {
                check=3;
                StartCoroutine(DelayIK());
            }
            gun.transform.position=hand.transform.position;
        }
    }
    IEnumerator DelayIK() {
        // Adds the IK component at runtime: the right hand holds gun child 1, the left hand child 2.
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().rightHand=gun.transform.GetChild(1);
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().leftHand=gun.transform.GetChild(2);
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().handValue=1;
        gun.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled=true;
        gun.transform.GetChild(0).gameObject.AddComponent<GunVacVai>();
        GameObject tg=gun.transform.GetChild(0).GetChild(0).gameObject;
        tg.SetActive(true);
        gun.transform.GetChild(0).gameObject.GetComponent<GunVacVai>().speed=10;
        gun.transform.GetChild(0).gameObject.GetComponent<GunVacVai>().taget=playerGirl.transform;
        // Detaching comes after every GetChild(0) use above, because once child 0 is removed,
        // index 0 refers to the next child. GunVacVai then moves it toward the girl at 10 units
        // per second.
        gun.transform.GetChild(0).transform.SetParent(null);
        SoundManager.instance.shoot.Play();
        // Ten steps of 0.01 s each: five move 0.1 along the gun's local x and five move back, so
        // the gun goes 0.5 out and returns to where it started.
        for (int i = 0; i < 10; i++) {
            yield return new WaitForSeconds(0.01f);
            if (i<5) {
                gun.transform.Translate(0.1f, 0, 0);
            } else {
                gun.transform.Translate(-0.1f, 0, 0);
            }
        }
        // tg moves with the detached projectile. Both tg and effctKhing are hidden two seconds
        // after the shake ends.
        yield return new WaitForSeconds(2);
        tg.SetActive(false);
        effctKhing.SetActive(false);
    }
    /// <summary>
    /// Undoes Start's isChoose=false, hides the love effect and shows the other two effects.
    /// </summary>
    public void OnEndScript() {
        Uimanager.instance.isChoose=true;
        Uimanager.instance.OnOnCompleteStartStory();
        SoundManager.instance.sadLoveStory.Stop();
        effctLove.SetActive(false);
        effctLhate.SetActive(true);
        effctKhing.SetActive(true);
    }
}

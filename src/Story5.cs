/*
 * Plays a two-character scene whose private check counter is moved on by coroutines and by Update.
 * The opening seats boyReading, zooms the camera and wakes boyLauth. Once boyLauth passes
 * tahetCheck, DelayStart reruns for the check 2 branch, a timed run of icons and laughter that
 * ends by calling Uimanager.OnOnCompleteStartStory. Play then has boyReading throw the book, and
 * Update carries the book through the hold, the flight and the hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story5 : MonoBehaviour
{
    public GameObject boyReading;
    public GameObject boyLauth;
    public GameObject lapTop;
    public GameObject load;
    public GameObject book;
    public Transform tagetBook;
    public static Story5 instance;
    public Transform tahetCheck;
    int check;
    // Start is called before the first frame update
    private void Awake()
    {
        // Assigned in Awake, so the instance exists before the Start methods of objects loaded
        // with the scene run.
        instance = this;
    }
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            boyReading.GetComponent<Playerlv3>().CreateIcon();
            boyLauth.GetComponent<Playerlv3>().CreateIcon();
            boyReading.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            Camera.main.orthographicSize = 5;
            // Zooms to orthographic size 5 and moves the camera manager 2 units down; nothing in
            // this class undoes either change.
            CameraManager.instance.transform.Translate(0, -2, 0);
            yield return new WaitForSeconds(2);
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("Read");
            boyLauth.GetComponent<Playerlv3>().OnWaking(true);
            check = 1;
            
        }

        if (check == 2)
        {
            boyLauth.GetComponent<Playerlv3>().OnSitDown(false);
            lapTop.SetActive(true); 
            yield return new WaitForSeconds(2);
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            SoundManager.instance.laugh.Play();
            yield return new WaitForSeconds(3);
            SoundManager.instance.laugh.Stop();
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2);
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("Read");
            yield return new WaitForSeconds(2);
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            // With loop set, this laugh keeps playing until the book hits in Update, which stops
            // it.
            SoundManager.instance.laugh.loop = true;
            SoundManager.instance.laugh.Play();
            yield return new WaitForSeconds(3);
            load.SetActive(true);
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");
            yield return new WaitForSeconds(2);
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(2);
          
            Uimanager.instance.OnOnCompleteStartStory();

        }
    }
    public void Play() { StartCoroutine(DelayPlay()); }
    public IEnumerator DelayPlay()
    {
        // Unlike DelayStart this has no check guard, so each Play call starts the throw again two
        // seconds later.
        yield return new WaitForSeconds(2);
        // At check 3 Update pins the book to tagetBook every frame, holding it in place during the
        // wind-up triggers. Check 4 releases it to the Rigidbody2D added next.
        check = 3;
        boyReading.GetComponent<Playerlv3>().amin.SetTrigger("idie");
        boyReading.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.3f);
        boyReading.GetComponent<Playerlv3>().Turning(-90f);
        yield return new WaitForSeconds(1f);
        boyReading.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        yield return new WaitForSeconds(0.5f );
        check = 4;
        book.AddComponent<Rigidbody2D>();
        // The hit test in Update expects the book to travel toward smaller x, which this velocity
        // of -9 provides.
        book.GetComponent<Rigidbody2D>().velocity = new Vector2(-9, -2);
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            Vector3 playerPost = boyLauth.GetComponent<Playerlv3>().amin.gameObject.transform.position;
            // Fires once boyLauth is 0.25 units past the marker: with the marker at x = 2, the
            // test passes at x >= 2.25.
            if (playerPost.x >= tahetCheck.position.x + 0.25f)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            book.transform.position = tagetBook.position;
        }
        if (check == 4)
        {
            Vector3 bookpos = book.transform.position;
            if (bookpos.x <= boyLauth.GetComponent<Playerlv3>().amin.gameObject.transform.position.x )
            {
                // Moving to check 5 means this block runs once. The book then bounces up and left
                // at (-9, 5), spins at 500 degrees per second, and only now gets a
                // PolygonCollider2D.
                check = 5;
                book.GetComponent<Rigidbody2D>().velocity = new Vector2(-9, 5);
                book.GetComponent<Rigidbody2D>().angularVelocity = 500; 
                book.AddComponent<PolygonCollider2D>();
                boyLauth.GetComponent<Playerlv3>().Ondie();
                boyLauth.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
                SoundManager.instance.laugh.Stop();
                SoundManager.instance.hit.Play();
                load.SetActive(false);
            }
        }
    }
}

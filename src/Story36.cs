/*
 * Plays a seating scene as a numbered state machine held in check. Update polls character and
 * object positions in the waiting states (0, 2, 4, 6, 9, 10, 11) and bumps check when a threshold
 * is crossed. It then restarts DelayStart or DelayPlay, which run the block for that odd or new
 * state and leave check at the next waiting value. DelayStart covers the intro up to notifying the
 * UI; the scene then idles at 7 until Play moves it to 8. From there DelayPlay throws the object
 * ghe at dBoy2, kills him and makes the others run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story36 : MonoBehaviour
{
    public static Story36 instance;
    public Playerlv3 mainPlayer;
    public Playerlv3 dBoy1;
    public Playerlv3 dBoy2;
    public Playerlv3 dGirl1;
    public Playerlv3 dGirl2;
    public Transform tagetGhe1;
    public Transform tagetGhe2;
    public GameObject loveEffct1;
    public GameObject loveEffct2;
    public GameObject ghe;
    /// <summary>
    /// Step counter shared by Update, DelayStart and DelayPlay. No handler exists for 7 or 12, so
    /// those are resting states.
    /// </summary>
    private int check;
    private void Start()
    {
        instance = this;
        // Zooms the main camera in by 2.5 orthographic units once at scene start; this is not
        // undone here.
        Camera.main.orthographicSize -= 2.5f;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // The blocks are sequential ifs, but each one sets check to a value no later block
        // matches, so a call runs only one block.
        if(check==0)
        {
            mainPlayer.amin.SetTrigger("sitdown");
            dBoy1.OnWaking(false);
            dGirl1.IsGirl(true);
            dGirl2.IsGirl(true);

            dGirl1.OnWaking(false);
            yield return new WaitForSeconds(.5f);
            mainPlayer.CreateIcon();




        }
        if(check==1)
        {
            dBoy1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            // Each sit flips the character 180° about Y and drops it 0.1 units. The 0.1 upward
            // move at the end of this block undoes that drop for mainPlayer before it walks on.
            dBoy1.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            dBoy1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f,0);


            dGirl1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            dGirl1.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            dGirl1.GetComponent<Playerlv3>().amin.transform.Translate(-0.4f, -0.1f, 0);
            yield return new WaitForSeconds(1f);

            dGirl1.GetComponent<Playerlv3>().amin.SetFloat("Blend",0.5f);
            // Tilts dGirl1 by -11° and dBoy1 by +8° about Z so they lean toward each other.
            dGirl1.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, -11);
            dBoy1.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0,8);

            loveEffct1.SetActive(true);


            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2f);
            mainPlayer.amin.transform.Translate(0, 0.1f ,0);
            mainPlayer.GetComponent<Playerlv3>().OnWaking(false);

            check = 2;



        }
        // Reached when Update sees mainPlayer reach the second seat. This block ends by setting
        // dGirl2 walking and parking at 4.
        if(check==3)
        {
            mainPlayer.amin.SetTrigger("sitdown");
            mainPlayer.amin.gameObject.transform.localEulerAngles = new Vector3(0,180,0);
            mainPlayer.amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("fa");
            yield return new WaitForSeconds(1.5f);
            dGirl2.GetComponent<Playerlv3>().OnWaking(true);
            check = 4;
        }
        if(check==5)
        {
            dGirl2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            dGirl2.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            dGirl2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            dGirl2.CreateIcon();
            dGirl2.GetComponent<Playerlv3>().amin.SetFloat("Blend",0.5f);
            yield return new WaitForSeconds(1.5f);
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            dBoy2.GetComponent<Playerlv3>().OnWaking(true);
            check = 6;

        }
        if(check==7)
        {
            dBoy2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            dBoy2.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            dBoy2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1.5f);
            dBoy2.CreateIcon();
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
           
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);

            dBoy2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            dBoy2.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 165, 0);
            yield return new WaitForSeconds(1.5f);
            // Moves the pair 0.2 units toward each other, 0.4 in total.
            dGirl2.transform.Translate(-0.2f,0,0);
            dBoy2.transform.Translate(0.2f, 0, 0);
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
            loveEffct2.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            // Passes "0" to Loadicon on both icons just before the intro is reported complete.
            // Check stays 7, so Update idles.
            dBoy2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            Uimanager.instance.OnOnCompleteStartStory();

            
        }




    }

    public void Play()
    {
        // Jumps straight to 8 whatever the intro state was, so the intro's Update polling stops
        // even if it had not finished.
        check = 8;
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
       
    // Sequential ifs again: 8 leaves check at 9, 10 leaves it at 11, and 12 keeps 12, so each call
    // runs only one block.
    if(check==8)
        {

            yield return new WaitForSeconds(1);
            check = 9;

            mainPlayer.OnWaking(false);

        }
        if(check==10)
        {
            mainPlayer.Turning(90);
            mainPlayer.amin.SetFloat("Blend",1f);
            mainPlayer.amin.SetTrigger("nem");
            yield return new WaitForSeconds(1f);
            // ghe stops tracking the arm once check becomes 11. It is then launched at 15 units/s
            // along +X, spinning at 500°/s.
            ghe.AddComponent<Rigidbody2D>();
            ghe.GetComponent<Rigidbody2D>().angularVelocity = 500;
            ghe.GetComponent<Rigidbody2D>().velocity=new Vector2(15,0);
            check = 11;
        }
        if(check==12)
        {
            // Disables mainPlayer's collider before dBoy2 is knocked back with force (20, 0).
            mainPlayer.GetComponent<CapsuleCollider2D>().enabled = false;
            dBoy2.BackPlayerToPosAminXY();
            SoundManager.instance.hitFight.Play();
            dBoy2.Ondie();
            dBoy2.OnDieFocore2D(new Vector2(20, 0));

            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1);
            dBoy1.amin.SetFloat("Blend", 0f);
            dGirl1.amin.SetFloat("Blend", 0f);
            dGirl2.amin.SetFloat("Blend", 0f);
            // Staggers the three characters running 0.5 s apart, passing different direction
            // flags.
            dBoy1.Run(true);
            yield return new WaitForSeconds(.5f);
            dGirl1.Run(false);
            yield return new WaitForSeconds(.5f);
            dGirl2.Run(true);
            loveEffct1.SetActive(false);
            loveEffct2.SetActive(false);
        }


      

 
    }

    private void Update()
    {
        if(check==0)
        {
            

            Vector3 posBoy = dBoy1.amin.transform.GetChild(1).transform.position;
            // Fires when dBoy1's tracked child comes within 0.2 units to the right of the first
            // seat, or goes past it. For example, seat x = 3 triggers at x ≤ 3.2.
            if (posBoy.x <= tagetGhe1.position.x+.2f)
            {

                check = 1;

                StartCoroutine(DelayStart());
            }
 
        }
        if (check == 2)
        {
           
            Vector3 posGirl = mainPlayer.amin.transform.GetChild(1).transform.position;
            if (posGirl.x <= tagetGhe2.position.x)
            {

                check = 3 ;

                StartCoroutine(DelayStart());
            }

        }
        if (check == 4)
        {
            Vector3 posGirl = dGirl2.amin.transform.GetChild(1).transform.position;
            // Offsets from tagetGhe2 differ per character: +1.6 for dGirl2 and +0.5 for dBoy2,
            // while mainPlayer uses the seat x itself.
            if (posGirl.x >= tagetGhe2.position.x+1.6f)
            {

                check = 5 ;

                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            Vector3 posGirl = dBoy2.amin.transform.GetChild(1).transform.position;
            if (posGirl.x >= tagetGhe2.position.x+.5f)
            {

                check = 7 ;

                StartCoroutine(DelayStart());
            }
        }
        if (check == 9)
        {
            // While in 9 and 10, ghe is snapped to mainPlayer's right upper-arm bone every frame,
            // so it looks carried. Position only is copied, not rotation.
            ghe.transform.position = mainPlayer.amin.GetBoneTransform(HumanBodyBones.RightUpperArm).position;
            Vector3 posBoy = mainPlayer.amin.transform.GetChild(1).transform.position;
            // Triggers the throw once mainPlayer is at least 5 units left of the second seat.
            if (posBoy.x <= tagetGhe2.position.x -5)
            {

                check = 10;

                StartCoroutine(DelayPlay());
            }
        }

        if (check == 10)
        {
           
            ghe.transform.position = mainPlayer.amin.GetBoneTransform(HumanBodyBones.RightUpperArm).position;

        }

        if (check == 11)
        {
            Vector3 posBoy = ghe.transform.position;
            // Counts as a hit when the flying ghe reaches 0.3 units short of dBoy2's tracked child
            // on X. Nothing else ends state 11.
            if (posBoy.x >= dBoy2.amin.transform.GetChild(1).transform.position.x-.3f)
            {

                check = 12;

                StartCoroutine(DelayPlay());
            }
        }
    }
}

/*
 * Adjusts and shakes a camera rig whose first child holds the Camera. Start widens the
 * orthographic view on narrower screens, depending on game mode and level. StartAnmation plays the
 * per-level camera animation, and the two Vibrate coroutines jitter the rig. Both shakes turn the
 * Animator off first so it cannot overwrite the random offsets, and each puts the child back on
 * its saved X and Y.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour {
    /// <summary>
    /// Cached in Awake, so it is ready before Start or any coroutine uses it.
    /// </summary>
    Transform camPos;
    public static CameraManager instance;
    /// <summary>
    /// Gate for Vibrate. It stays false while a shake and its cooldown run, so shake requests that
    /// overlap are dropped.
    /// </summary>
    bool istruew = true;
    private void Awake()
    {
        instance = this;
        camPos = this.transform.GetChild(0);
    }
    void StartAnmation()
    {
        Uimanager.instance.skipBtn.SetActive(true);
        GetComponent<Animator>().enabled = true;
        // The Animator is turned on only here. LEVEL picks the clip from Uimanager's current level
        // value.
        GetComponent<Animator>().SetInteger("LEVEL", Uimanager.instance.checkValueLevel);
    }
    public void CompleteAnimation()
    {
        
    }

    public IEnumerator Vibrate()
    {
        if (istruew)
        {
            istruew = false;
            GetComponent<Animator>().enabled = false;
            Vector2 post = camPos.position;
            // Each of five steps moves the rig by up to half a unit on X and Y and waits 0.025 s,
            // then returns the child to its saved world X and Y. The rig itself keeps the offsets
            // it has built up.
            for (int i = 0; i < 5; i++)
            {
                transform.Translate(Random.Range(-0.5f,0.5f), Random.Range(-0.5f,0.5f), 0);
                yield return new WaitForSeconds(0.025f);
                camPos.position = new Vector3(post.x, post.y, camPos.position.z);
            }
                camPos.position = new Vector3(post.x, post.y, camPos.position.z);
            // A one-second cooldown follows before istruew opens again, so a shake asked for in
            // that window is ignored. The Animator stays disabled afterward.
            yield return new WaitForSeconds(1);
            istruew = true;
        }
    }


    void Start()
    {
       // The value is width divided by height. A 4:3 screen gives 1.33 and takes the zoom branch,
       // while 16:9 gives 1.78 and keeps the authored size.
       float heightPerWidthScreenRatio = (float)Screen.width / (float)Screen.height;
        if (heightPerWidthScreenRatio <= (1.5f))
        {
            //Story mode
            if(Managerlv.instance.AdModStyle == Mod.story)
            {
                // These story levels keep their framing; the rest zoom out by 1.5.
                if(Managerlv.instance.ValueLevel == 26 || Managerlv.instance.ValueLevel == 20 || Managerlv.instance.ValueLevel == 19 || Managerlv.instance.ValueLevel == 4 || Managerlv.instance.ValueLevel == 5 || Managerlv.instance.ValueLevel == 16 || Managerlv.instance.ValueLevel == 18 || Managerlv.instance.ValueLevel == 21 || Managerlv.instance.ValueLevel == 23)
                {
                    return;
                }
                // Orthographic size is half the visible height, so adding 1.5 shows 1.5 more world
                // units above and below the centre.
                this.transform.GetChild(0).GetComponent<Camera>().orthographicSize = this.transform.GetChild(0).GetComponent<Camera>().orthographicSize = this.transform.GetChild(0).GetComponent<Camera>().orthographicSize +1.5f;
            }
            else if(Managerlv.instance.AdModStyle == Mod.troll)
            {
                // In troll mode only the listed levels widen, and all others keep their size.
                if (Managerlv.instance.ValueLevel == 4 || Managerlv.instance.ValueLevel == 5 || Managerlv.instance.ValueLevel == 7 || Managerlv.instance.ValueLevel == 8 || Managerlv.instance.ValueLevel == 11)
                {
                    this.transform.GetChild(0).GetComponent<Camera>().orthographicSize = this.transform.GetChild(0).GetComponent<Camera>().orthographicSize = this.transform.GetChild(0).GetComponent<Camera>().orthographicSize + 1.5f;
                }
            }
            else
            {
                // Any other mode skips levels 32 to 35 and widens the rest by 3.25.
                if(Managerlv.instance.ValueLevel == 32 || Managerlv.instance.ValueLevel == 33 || Managerlv.instance.ValueLevel == 34 || Managerlv.instance.ValueLevel == 35)
                {
                    return;
                }
                this.transform.GetChild(0).GetComponent<Camera>().orthographicSize = this.transform.GetChild(0).GetComponent<Camera>().orthographicSize = this.transform.GetChild(0).GetComponent<Camera>().orthographicSize + 3.25f;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A lighter shake: up to 0.2 units per step, 0.02 s apart. It has no gate or cooldown, so
    /// calls can overlap, and it also leaves the Animator disabled.
    /// </summary>
    public IEnumerator Vibrate1()
    {
        Debug.Log("xxxxs");
            GetComponent<Animator>().enabled = false;
            Vector2 post = camPos.position;
            for (int i = 0; i < 5; i++)
            {
                transform.Translate(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);
                yield return new WaitForSeconds(0.02f);
                camPos.position = new Vector3(post.x, post.y, camPos.position.z);
            }
            camPos.position = new Vector3(post.x, post.y, camPos.position.z);
    }
}

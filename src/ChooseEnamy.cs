/*
 * Drives a selection marker that follows a target character. Start registers the marker in
 * Uimanager's lisUiChoose and hands it to the target's Playerlv3 or Enamy as choseUi, and Update
 * copies the target's position each frame. A pick is accepted only while Uimanager.isChoose is
 * set. It reports the marker, plays a shrinking hand effect and shows the play button, and on
 * certain new-player levels it also hides tutorial objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseEnamy : MonoBehaviour
{
    public Transform taget;

    void Start()
    {
        Uimanager.instance.lisUiChoose.Add(gameObject);
        if (taget.GetComponent<Playerlv3>())
        {
            taget.GetComponent<Playerlv3>().choseUi = gameObject;
        }
        if (taget.GetComponent<Enamy>())
        {
            taget.GetComponent<Enamy>().choseUi = gameObject;
        }
    }
    public void Gradien()
    {
        // The Animator is switched off so it stops driving this object. Then the Image colour
        // struct is copied, set to alpha 0.03 and written back.
        GetComponent<Animator>().enabled = false;
        Color c = gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color;
        c.a = 0.03f;
        gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = c;

    }

    void OnMouseDown()
    {
        Debug.Log("cc");
    }
    public void OnMouseChoose()
    {
        if (Uimanager.instance.isChoose)
        {

            Uimanager.instance.CheckChoose(gameObject);
            StartCoroutine(DelayEff());
            // Mode 0 and Mod.domino each show the play button; in any other mode the pick is still
            // reported, but no button appears.
            if ((int)Managerlv.instance.AdModStyle == 0)
            {

                // A new player on level 33 also gets the button's third child shown.
                // GameObject.Find sees only active objects, so a missing or already hidden one
                // returns null and is skipped.
                if (Uimanager.instance.isNew && Managerlv.instance.ValueLevel == 33)
                {
                    Debug.Log("xxx");
                    Uimanager.instance.playBtn.SetActive(true);
                    Uimanager.instance.playBtn.transform.GetChild(2).gameObject.SetActive(true);
                    GameObject angel = GameObject.Find("Dieth(Clone)");
                    if (angel)
                    {
                        angel.SetActive(false);
                    }
                    GameObject hp = GameObject.Find("HowPlay");
                    if (hp)
                    {
                        hp.SetActive(false);
                    }
                }
                else
                {
                    Uimanager.instance.playBtn.SetActive(true);

                }
            }
            if (Managerlv.instance.AdModStyle == Mod.domino)
            {
                // Same tutorial path for a new player on level 1, which also hides the object
                // named dm.
                if (Uimanager.instance.isNew && Managerlv.instance.ValueLevel == 1)
                {

                    Uimanager.instance.playBtn.SetActive(true);
                    Uimanager.instance.playBtn.transform.GetChild(2).gameObject.SetActive(true);
                    GameObject angel = GameObject.Find("Dieth(Clone)");
                    if (angel)
                    {
                        angel.SetActive(false);
                    }
                    GameObject hp = GameObject.Find("HowPlay");
                    if (hp)
                    {
                        hp.SetActive(false);
                    }
                    GameObject dm = GameObject.Find("dm");
                    if (dm)
                    {
                        dm.SetActive(false);
                    }
                }
                else
                {
                    Uimanager.instance.playBtn.SetActive(true);

                }

            }

        }



    }
    IEnumerator DelayEff()
    {
        GameObject hand = transform.GetChild(0).transform.GetChild(0).GetChild(1).gameObject;

        GameObject vfx = transform.GetChild(0).transform.GetChild(0).GetChild(2).gameObject;
        SoundManager.instance.UIClick.Play();
        // Twenty steps at least 0.01 s apart: step 0 shows the hand at scale 5, and each later
        // step subtracts 0.25, so step 19 reaches 5 - 19 × 0.25 = 0.25 and hides it.
        for (int i = 0; i < 20; i++)
        {
            if (i == 0)
            {
                hand.SetActive(true);
                hand.transform.localScale = new Vector3(5, 5, 5);

            }
            else
            {
                hand.transform.localScale -= new Vector3(0.25f, 0.25f, 0.25f);
            }

            if (i == 19)
            {
                hand.SetActive(false);

            }
            yield return new WaitForSeconds(0.01f);
        }
    }
    private void Update()
    {
        // A Playerlv3 target is followed through its amin transform's x and y, and any other
        // target through its first child. In both cases z is the target's first child's z minus 2.
        if (taget.gameObject.GetComponent<Playerlv3>())
        {
            transform.position = new Vector3((taget.gameObject.GetComponent<Playerlv3>().amin).transform.position.x, (taget.gameObject.GetComponent<Playerlv3>().amin).transform.position.y, taget.GetChild(0).position.z - 2f);
        }
        else
        {
            transform.position = new Vector3(taget.GetChild(0).position.x, taget.GetChild(0).position.y, taget.GetChild(0).position.z - 2f);

        }

    }
}

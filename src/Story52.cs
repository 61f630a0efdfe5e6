/*
 * Freezes two players in a pose for an intro, then plays one of four outcomes chosen by the level
 * number passed to Play. DelayStart always takes its branch because check is never changed from 0.
 * It locks rotation on both Rigidbody2D bodies, sets Blend to 1, waits, disables both animators
 * and tells Uimanager the intro is done. DelayPlay restores the animators, gives both players
 * icons, sets taRight and taLeft to mass 0.1, briefly deactivates and reactivates taRight, then
 * runs the case for lv. Levels 52 and 53 mirror each other with left and right swapped, as do 54
 * and 55.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story52 : MonoBehaviour
{
    public static Story52 instance;
    public Playerlv3 playerLeft, playerRight;
    public GameObject taRight, taLeft;
    int check = 0;
    private void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check==0)
        {
            yield return new WaitForSeconds(0.1f);
            // FreezeRotation keeps both bodies upright while physics can still move them.
            playerLeft.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            playerRight.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            playerLeft.Turning(0);
            playerLeft.amin.SetFloat("Blend",1f);
            playerRight.amin.SetFloat("Blend", 1f);
            yield return new WaitForSeconds(1f);
            playerLeft.amin.enabled = false;
            playerRight.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }

    public void Play(int lv)
    {
        StartCoroutine(DelayPlay(lv));
    }
    public IEnumerator DelayPlay(int lv)
    {
        playerLeft.amin.enabled = true;
        playerRight.amin.enabled = true;
        yield return new WaitForSeconds(1f);
        playerLeft.CreateIcon();
        playerRight.CreateIcon();
        taRight.GetComponent<Rigidbody2D>().mass = 0.1f;
        taLeft.GetComponent<Rigidbody2D>().mass = 0.1f;
        // Turning taRight off for 0.01 seconds and back on makes Unity run its disable and enable
        // callbacks on it and its components.
        taRight.SetActive(false);
        yield return new WaitForSeconds(0.01f);
        taRight.SetActive(true);
        yield return new WaitForSeconds(2f);
        // Values of lv outside 52 to 55 match no case, so nothing happens after the shared setup
        // above.
        switch (lv)
        {
            case 52:

                playerRight.icon.GetComponent<Icon>().Loadicon("het");
                playerRight.amin.SetFloat("Blend", 0);
                yield return new WaitForSeconds(1f);
                playerLeft.icon.GetComponent<Icon>().Loadicon("cuoituoi");
                yield return new WaitForSeconds(7f); 
                playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                playerLeft.amin.SetFloat("Blend", 0);
                break;
            case 53:
                playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                playerLeft.amin.SetFloat("Blend", 0);
                yield return new WaitForSeconds(1f);
                playerRight.icon.GetComponent<Icon>().Loadicon("cuoituoi");
                yield return new WaitForSeconds(7f);
                playerRight.icon.GetComponent<Icon>().Loadicon("het");
                playerRight.amin.SetFloat("Blend", 0);
                break;
            case 54:
                playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                playerLeft.amin.SetFloat("Blend", 0);
                yield return new WaitForSeconds(6.5f);
                // The Rigidbody2D is destroyed before OnDieFocore3D, so from here the left player
                // has no 2D body left for physics to move.
                Destroy(playerLeft.GetComponent<Rigidbody2D>());
                playerLeft.OnDieFocore3D(new Vector3(0, 0, 0));
                yield return new WaitForSeconds(1);
                playerRight.OnWaking(true);
                break;
            case 55:
                playerRight.icon.GetComponent<Icon>().Loadicon("het");
                playerRight.amin.SetFloat("Blend", 0);
                yield return new WaitForSeconds(6.5f);
                Destroy(playerRight.GetComponent<Rigidbody2D>());
                playerRight.OnDieFocore3D(new Vector3(0, 0, 0));
                yield return new WaitForSeconds(1);
                playerLeft.OnWaking(false);
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
       
    }
}

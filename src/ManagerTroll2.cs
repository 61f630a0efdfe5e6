/*
 * Level controller singleton. StartGame stores the chosen script number, which GetGun and
 * PlayerNogun read to pick their own behaviour, and then runs DelayPlay to stage that variant.
 */
using System.Collections;
using UnityEngine;

public class ManagerTroll2 : MonoBehaviour
{
    public bool isPlay;
    public static ManagerTroll2 instance;
    public int script;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Invoke("DelayCall",0.5f);
    }
    void DelayCall()
    {
        // Story mode starts the story by itself after 0.5 seconds.
        if(Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void StartGame(int vl)
    {
        script = vl;
        // script must be set before this starts, because DelayPlay and PlayerNogun.PlayGame both
        // read it.
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        var type = script;
        // Values other than 1 to 4 match no case, and the coroutine then does nothing.
        switch (type)
        {
            case 1:
                {
                    yield return new WaitForSeconds(0.25f);
                    StartCoroutine(PlayerNogun.instance.PlayGame());
                    GetGun.instance.moveGun = true;
                    break;
                }
            // Script 2 only raises the gun; GetGun shoots by itself 0.3 s after the gun arrives.
            case 2:
                {
                    GetGun.instance.moveGun = true;
                    break;
                }
            case 3:
                {
                    yield return new WaitForSeconds(0.25f);
                    StartCoroutine(PlayerNogun.instance.PlayGame());
                    GetGun.instance.moveGun = true;
                    break;
                }
            case 4:
                {
                    GetGun.instance.moveGun = true;
                    // The player's capsule is shortened for the two shooting rounds below and
                    // restored before the throw. The throw comes 0.25 + 2 × (2 + 0.1 + 0.05) + 2 =
                    // 6.55 s after this point.
                    PlayerNogun.instance.GetComponent<CapsuleCollider2D>().offset = new Vector2(0.0f, -0.4f);
                    PlayerNogun.instance.GetComponent<CapsuleCollider2D>().size = new Vector2(1f, 1f);
                    yield return new WaitForSeconds(0.25f);
                    for(int i = 0; i < 2; i++)
                    {
                        yield return new WaitForSeconds(2);
                        // Only the second round also plays the enemy's "ngam" state.
                        if (i == 1) { Enamy.instance.amin.Play("ngam"); }
                        // The "ne" parameter goes to 1 just before each shot and to 10 shortly
                        // after it.
                        PlayerNogun.instance.amin.SetInteger("ne", 1);
                        yield return new WaitForSeconds(0.1f);
                        GetGun.instance.OnShoot();
                        yield return new WaitForSeconds(0.05f);
                        PlayerNogun.instance.amin.SetInteger("ne", 10);
                    }
                    yield return new WaitForSeconds(2);
                    PlayerNogun.instance.GetComponent<CapsuleCollider2D>().offset = new Vector2(0.0f, 0.28f);
                    PlayerNogun.instance.GetComponent<CapsuleCollider2D>().size = new Vector2(1f, 2.37f);
                    GetGun.instance.OnThrow();
                    break;
                }
        }
        yield return new WaitForSeconds(0f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Scripts a scene in which the player fires the gun and throws an ax, choosing one of six timed
 * sequences by number. Awake records the static instance and cues the player's "ax" animation.
 * Start puts the ax in the hand, and half a second later DelayCall may start the story. KichBan
 * then runs the chosen sequence as a coroutine. Most sequences share one pattern: aim and fire,
 * turn the player's animator object, play the "nem" throw, hide the held ax and launch a physics
 * copy made from the ax2D prefab.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class ManagerTroll11 : MonoBehaviour
{
    public static ManagerTroll11 instance;
    public GameObject playerGun;
    public GameObject player;
    public GameObject ball;
    public GameObject ax;
    public GameObject hand;
    public GameObject ax2D;
    public Transform px;
    // Start is called before the first frame update
    private void Awake()
    {
        // Set in Awake, so it exists before any Start method runs; a later instance replaces an
        // earlier one.
        instance = this;
        player.GetComponent<Playerlv3>().amin.SetTrigger("ax");
    }
    void Start()
    {
        // With a zero local position after parenting, the ax follows the hand object exactly.
        ax.transform.SetParent(hand.transform);
        ax.transform.localPosition = new Vector3(0, 0, 0);
        ax.transform.localEulerAngles = new Vector3(-17.716f, 15.903f, -172.496f);
        Invoke("DelayCall", 0.5f);
        
    }
    /// <summary>
    /// Starts the story at once only in story mode; other modes start it elsewhere.
    /// </summary>
    void  DelayCall()
    {
        if(Managerlv.instance.AdModStyle==Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan(int kb)
    {
        // Numbers outside 1 to 6 fall to the default case and do nothing beyond resetting the
        // Blend parameter.
        StartCoroutine(Delay(kb));
    }
    IEnumerator Delay(int script)
    {
      
        // Runs before the first wait, so Blend is 0 from the moment a script is chosen.
        player.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        switch (script)
        {
            case 1:
                yield return new WaitForSeconds(1f);
                // Aims at the ball, then fires at a point 0.9 above its position: with the ball at
                // (2, 1, 0) the target is (2, 1.9, 0).
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z),1);
                // Rotate is relative, so each call turns the animator's object a further 90
                // degrees about y, and these turns add up across scripts.
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                // The held ax is hidden and a separate copy is spawned 1 right and 2 up from the
                // player: with the player at (0, 0, 0) it appears at (1, 2, 0).
                ax.SetActive(false);
                GameObject ax1;
                ax1 = Instantiate(ax2D, new Vector3(player.transform.position.x+1, player.transform.position.y+2, player.transform.position.z), player.transform.rotation);
                
                // The Vector3 converts to a Vector2 here, so the copy is launched 6.5 right and 10
                // up while spinning at 400 degrees per second.
                ax1.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10);
                ax1.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                // For its first 0.6 s the copy's box collider is a trigger, so it passes through
                // other colliders without a physical response; after that it collides solidly. In
                // script 1 the shot comes at 1 s, the copy appears at 1.6 s and becomes solid at
                // 2.2 s.
                ax1.GetComponent<BoxCollider2D>().isTrigger = false;
                break;
            case 2:
                yield return new WaitForSeconds(1f);
                // Script 2 fires at px first and throws an ax. A second later it fires at the ball
                // and plays the throw again without spawning a second copy, which leaves the
                // player turned 180 degrees in total.
                playerGun.GetComponent<GetGun>().DirectionGun(px.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.transform.position.x, px.position.y, px.transform.position.z),1);

                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");

                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);

                GameObject ax2;
                ax2 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);

                ax2.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10);
                ax2.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax2.GetComponent<BoxCollider2D>().isTrigger = false;
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z),1);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                break;
            case 3:
                // Script 3 throws before firing. Once the copy is solid, it enables the copy's
                // circle collider and fires at a point 2 right and 2 up from the copy's position
                // at that moment, taking z from the ball, then fires at the ball 2 s later.
                yield return new WaitForSeconds(1f);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);

                GameObject ax3;
                ax3 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);

                ax3.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10);
                ax3.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax3.GetComponent<BoxCollider2D>().isTrigger = false;
                ax3.GetComponent<CircleCollider2D>().enabled = true;
                playerGun.GetComponent<GetGun>().DirectionGun(new Vector3(ax3.transform.position.x+2.0f, ax3.transform.position.y+2.0f, ball.transform.position.z));
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ax3.transform.position.x+2, ax3.transform.position.y+2, ball.transform.position.z), 1);
                yield return new WaitForSeconds(2f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                break;
            case 4:
                // Script 4 is script 1 with the copy's circle collider also enabled once it turns
                // solid.
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z),1);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);

                GameObject ax4;
                ax4 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);

                ax4.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10);
                ax4.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax4.GetComponent<BoxCollider2D>().isTrigger = false;
                ax4.GetComponent<CircleCollider2D>().enabled = true;

                break;
            case 5:
                // Scripts 5 and 6 spawn nothing for the first throw: the held ax stays visible,
                // and 0.5 s after the throw animation the ball itself gets a velocity of 6 right
                // and 10 up.
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                yield return new WaitForSeconds(1.2f);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.5f);
                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(6, 10);
                break;
            case 6:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                yield return new WaitForSeconds(1.2f);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.5f);
                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(6, 10);
                yield return new WaitForSeconds(0.2f);
                // Script 6 then cues "ax" again and, 2 s later, throws a real copy, this time
                // without a further 90-degree turn.
                player.GetComponent<Playerlv3>().amin.SetTrigger("ax");
                yield return new WaitForSeconds(2f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax5;
                ax5 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);

                ax5.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10);
                ax5.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax5.GetComponent<BoxCollider2D>().isTrigger = false;
                break;
            default:
                break;
        }
        yield return null;
    }
}

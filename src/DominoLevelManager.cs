/*
 * Starts a level by its number. Most levels fire the "nha" trigger on the Cranes singleton's
 * Animator, and some fire it on every object tagged "crane". Several also retune balls and wheels
 * found by fixed hierarchy paths under maps. Levels 25 and 26 start coroutines that change a wheel
 * three seconds later. Other scripts reach it through the static instance set in Awake, so
 * LevelScript needs Awake to have run and the named objects to be in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DominoLevelManager : MonoBehaviour
{
    public static DominoLevelManager instance;
    

    // Use this for initialization
    void Start()
    {
        
    }
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A level number with no case does nothing. GameObject.Find returns null for a missing path,
    /// and the next component access then throws.
    /// </summary>
    public void LevelScript(int level)
    { 
        switch (level)
        {
            case 1:

                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");


                break;
            case 2:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                // Level 2 also slows the main wheel with linear drag 0.7, angular drag 0.6 and
                // mass 3.
                GameObject whell = GameObject.Find("maps/M7/WheelMain");
                Debug.Log(whell.name);
                whell.GetComponent<Rigidbody2D>().drag = 0.7f;
                whell.GetComponent<Rigidbody2D>().angularDrag = 0.6f;
                whell.GetComponent<Rigidbody2D>().mass = 3;
                break;

            // These levels only need the single crane animation.
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 14:
            case 16:
            case 17:
            case 18:
            case 27:
            case 28:
            case 30:
            case 31:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                break;

            case 12:
                // Level 12 drives every active object tagged "crane", since FindGameObjectsWithTag
                // skips inactive ones. It also sets the aXX16 body's mass to 30.
                List<GameObject> listCran12 = new List<GameObject>();
                listCran12.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                for (int i = 0; i < listCran12.Count; i++)
                {
                    listCran12[i].GetComponent<Animator>().SetTrigger("nha");
                }
                GameObject aXX16Ball = GameObject.Find("maps/M16/Phz/aXX16");
                aXX16Ball.GetComponent<Rigidbody2D>().mass = 30;
                break;

            case 22:
            case 23:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                // Levels 22 and 23 share the M28 layout. The main ball falls under six times
                // normal gravity and has mass 3, and the second ball has mass 1.5.
                GameObject bool22 = GameObject.Find("maps/M28/Phz/Soccer-Ball");
                bool22.GetComponent<Rigidbody2D>().gravityScale = 6f;
                bool22.GetComponent<Rigidbody2D>().mass = 3f;
                GameObject bool22_2 = GameObject.Find("maps/M28/Phz/Soccer-Ball (1)");
                bool22_2.GetComponent<Rigidbody2D>().mass = 1.5f;
                break;

            case 24:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                GameObject bool24 = GameObject.Find("maps/M28/Phz/Soccer-Ball");
                bool24.GetComponent<Rigidbody2D>().gravityScale = 6f;
                bool24.GetComponent<Rigidbody2D>().mass = 3f;
                List<GameObject> listBlock24 = new List<GameObject>();
                GameObject blist24 = GameObject.Find("maps/M28/Phz/blist");
                // Collects each direct child of blist. Grandchildren are not included.
                foreach (Transform child in blist24.transform)
                {
                    listBlock24.Add(child.gameObject);
                }
                // The "Phz" asset comes from a Resources folder. If it is missing or is not a
                // PhysicsMaterial2D, the as cast yields null and the blocks get no shared
                // material.
                PhysicsMaterial2D material24 = Resources.Load("Phz") as PhysicsMaterial2D;
                for (int i = 0; i < listBlock24.Count; i++)
                {
                    // A material set on the Rigidbody2D applies to its attached colliders that
                    // have none of their own. Mass 0.1 makes each block light.
                    listBlock24[i].GetComponent<Rigidbody2D>().sharedMaterial = material24;
                    listBlock24[i].GetComponent<Rigidbody2D>().mass = 0.1f;
                }
                break;
            case 25:

                // Level 25 makes the M24 ball heavy, mass 10 at gravity scale 2.2, before
                // triggering the crane. The wheel is changed later by DelayLevel25.
                GameObject bool25 = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                GameObject whell26 = GameObject.Find("maps/M24/Phz/Wheel");
                bool25.GetComponent<Rigidbody2D>().mass = 10f;
                bool25.GetComponent<Rigidbody2D>().gravityScale = 2.2f;
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                StartCoroutine(DelayLevel25(whell26));
                break;

            case 26:
                // Level 26 uses the same ball setup, and DelayLevel26 then launches the ball after
                // the wait.
                GameObject bool26  = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                GameObject whell261 = GameObject.Find("maps/M24/Phz/Wheel");
                bool26.GetComponent<Rigidbody2D>().mass = 10;
                bool26.GetComponent<Rigidbody2D>().gravityScale = 2.2f;
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                StartCoroutine(DelayLevel26(whell261));
                break;
            case 29:

                GameObject bool29 = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                GameObject whell29 = GameObject.Find("maps/M24/Phz/Wheel");
                GameObject whell29_2 = GameObject.Find("maps/M24/Phz/Wheel (1)");
                // Level 29 leaves gravity as authored and only changes masses: wheel 0.5, ball 2,
                // second wheel 0.61.
                whell29.GetComponent<Rigidbody2D>().mass = 0.5f;
                bool29.GetComponent<Rigidbody2D>().mass = 2f;
                whell29_2.GetComponent<Rigidbody2D>().mass = 0.61f;
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                break;

            case 13:
            case 15:
            case 19:
            case 20:
            case 21:
            case 32:
            case 33:
            case 34:
            case 35:
                
                // These levels animate every active crane-tagged object instead of the Cranes
                // singleton.
                List<GameObject> listCran3 = new List<GameObject>();
                listCran3.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                for (int i = 0; i < listCran3.Count; i++)
                {
                    listCran3[i].GetComponent<Animator>().SetTrigger("nha");
                }
                break;

        }



    }

    /// <summary>
    /// Runs on this component, so the wait ends early if the component is disabled or destroyed.
    /// After three seconds the wheel's mass rises to 3, and yield return 0 then waits one more
    /// frame before finishing.
    /// </summary>
    IEnumerator DelayLevel25(GameObject whell)
    {
       
        yield return new WaitForSeconds(3f);
        whell.GetComponent<Rigidbody2D>().mass = 3f;
        yield return 0;
    }
    IEnumerator DelayLevel26(GameObject whell)
    {
      
        yield return new WaitForSeconds(3f);
        // The ball is looked up again by path after the wait and sent left at 5 units per second.
        // At the same time the wheel changes to mass 8 with gravity scale 2.
        GameObject ball = GameObject.Find("maps/M24/Phz/Soccer-Ball");
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(-5,0f);
        whell.GetComponent<Rigidbody2D>().mass = 8f;
        whell.GetComponent<Rigidbody2D>().gravityScale = 2f;

    }
    // Update is called once per frame
    void Update()
    {
       

        

    }
}

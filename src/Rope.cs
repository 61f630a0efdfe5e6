/*
 * Builds a chain of hinged segments from this object's children and draws it with a LineRenderer.
 * Start links each child's HingeJoint2D to the previous child's Rigidbody2D in hierarchy order,
 * and sizes the line for tagetLeft plus every segment. OnRope, called by ManagerTroll6, hides the
 * first segment and shrinks the line. Update redraws whichever form is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rope : MonoBehaviour
{
    public Transform taget;
    public Transform tagetLeft;
    public static Rope instance;
    public List<GameObject> ropeSwing= new List<GameObject>();
    public LineRenderer line;
    private bool isFolow;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        foreach(Transform ropeST in transform)
        {
            ropeSwing.Add(ropeST.gameObject);
        }
        for(var i = 0; i<ropeSwing.Count; i++)
        {
            if(i> 0)
            {
                ropeSwing[i].GetComponent<HingeJoint2D>().connectedBody =  ropeSwing[i-1].GetComponent<Rigidbody2D>();
            }
        }
        // Example: with 5 segments the line has 6 points, tagetLeft then segments 0–4. After
        // OnRope it has 4 points, segments 1–4.
        line.positionCount = ropeSwing.Count +1;
    }

    public void OnRope()
    {
        ropeSwing[0].SetActive(false);
        line.positionCount = ropeSwing.Count -1;
    }

    private void Folow()
    {
        isFolow = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (isFolow)
        {
            ropeSwing[2].transform.position = Vector2.MoveTowards(ropeSwing[2].transform.position, taget.transform.position, 1 * Time.deltaTime);
        }
        if (ropeSwing[0].activeInHierarchy)
        {
            line.SetPosition(0, tagetLeft.transform.position);
            for (var i = 1; i <= ropeSwing.Count; i++)
            {
                line.SetPosition(i, ropeSwing[i-1].transform.position);
            }
        }
        else
        {
            for(var i=1; i< ropeSwing.Count; i++)
            {
                line.SetPosition(i-1, ropeSwing[i].transform.position);
            }
        }
    }
}

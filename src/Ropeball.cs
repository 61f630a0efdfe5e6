using UnityEngine;

/// <summary>
/// Ball hung on a drawn rope that drops the first time anything enters its trigger.
/// </summary>
public class Ropeball : MonoBehaviour
{
    public Transform postSt;
    public Transform postEn;
    public LineRenderer line;
    int count = 0;
    // Start is called before the first frame update
    void Start()
    {
        line.positionCount = 2;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The count guard lets the drop run once; the next hit would detach another child.
        if(count==0)
        {
            count = 1;
            // Unparents the first child so it no longer follows the ball, then frees the ball by
            // turning off the joint.
            transform.GetChild(0).gameObject.transform.SetParent(null);
            GetComponent<DistanceJoint2D>().enabled = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame so the rope line follows both end points.
        line.SetPosition(0, postSt.position);
        line.SetPosition(1, postEn.position);
    }
}

using UnityEngine;

/// <summary>
/// Loops the animator: once its x passes postTaget, it jumps back to postBack's x and z, keeping
/// its own y.
/// </summary>
public class BackTaget : MonoBehaviour
{
    public Transform postTaget;
    public Transform postBack;
    private Animator amins;
    // Start is called before the first frame update
    void Start()
    {
        amins = GetComponent<Playerlv3>().amin;
    }

    // Update is called once per frame
    public void Update()
    {
        Vector3 post = amins.transform.position;
        if (post.x > postTaget.transform.position.x)
        {
            amins.transform.position = new Vector3(postBack.transform.position.x, amins.transform.position.y, postBack.transform.position.z);
        }    
    }
}

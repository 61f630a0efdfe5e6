using UnityEngine;

public class RobAB : MonoBehaviour
{
    public LineRenderer line;
    public Transform a, b;
    // Start is called before the first frame update
    void Start()
    {
        // The line has exactly two points, and Update moves them to a and b every frame.
        line.positionCount = 2;
    }

    // Update is called once per frame
    void Update()
    {
        line.SetPosition(0, a.position);
        line.SetPosition(1, b.position);
    }
}

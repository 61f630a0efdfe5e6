using UnityEngine;

public class MOVE : MonoBehaviour
{
    public float speed;
    void Start()
    {
        
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Moves along local x by speed units per second, independent of frame rate.
        transform.Translate(speed * Time.deltaTime, 0, 0);
    }
}

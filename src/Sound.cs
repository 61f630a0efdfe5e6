using UnityEngine;

/// <summary>
/// Empty component with no state, and it reacts to nothing.
/// </summary>
public class Sound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

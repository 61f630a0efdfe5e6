using UnityEngine;

/// <summary>
/// Holds no behaviour; attaching it adds nothing at runtime.
/// </summary>
public class PlayerTroll : MonoBehaviour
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

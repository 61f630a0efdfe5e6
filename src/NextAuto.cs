using UnityEngine;

/// <summary>
/// Only registers itself as instance; OnNext has no body.
/// </summary>
public class NextAuto : MonoBehaviour
{
    public static NextAuto instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    public void OnNext()
    {
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

public class Cranes : MonoBehaviour
{
    public static Cranes instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

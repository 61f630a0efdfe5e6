using UnityEngine;

public class ObjectShowInfor : MonoBehaviour
{
    public static ObjectShowInfor instance;
    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Destroyed ten seconds after Start, and instance compares equal to null from then on.
        Destroy(gameObject, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

public class Thangmay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void OnEndAnimation()
    {
        // Needs a Story6 in the scene, otherwise instance is null here.
        Story6.instance.check = 1;
    }    
}

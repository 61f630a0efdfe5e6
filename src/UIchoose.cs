/*
 * Adds a component whose Start and Update do nothing.
 */
using UnityEngine;

public class UIchoose : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

using UnityEngine;

/// <summary>
/// Fires one bullet from postBullet with no rotation.
/// </summary>
public class Shoot : MonoBehaviour
{
    public Transform postBullet;
    public GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
     
    }
    public void OnShoot()
    {       
        // Direction and speed are left to the bullet's own defaults.
        Instantiate(bullet,postBullet.position,Quaternion.identity);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

/// <summary>
/// Moves this object straight toward taget at speed units per second. taget must be set before the
/// first frame or Update throws.
/// </summary>
public class GunVacVai : MonoBehaviour {

    public Transform taget;
    public float speed;
    // Update is called once per frame
    void Update() {
        // MoveTowards never overshoots, so the object stops exactly on the target.
        transform.position=Vector3.MoveTowards(transform.position, taget.position, speed*Time.deltaTime);
    }
}

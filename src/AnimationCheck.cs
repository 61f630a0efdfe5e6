/*
 * Handles a kick: kills the PlayerShoot player and sets ManagerTroll1.isPlay, which stops
 * Balance's rocking. One second later, through Invoke, it turns this object 90 degrees about Y,
 * lines it up with its root on X and Z, and gives the Balance object a Rigidbody2D so physics
 * moves it.
 */
using UnityEngine;

public class AnimationCheck : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
   
    void OnCheckKick()
    {
        PlayerShoot.instance.OnDie();
        ManagerTroll1.isPlay = true;
        Invoke("AnimationDelay", 1);
    }

    void AnimationDelay()
    {
        transform.Rotate(0f, 90f, 0f);
        transform.root.gameObject.transform.position = new Vector3(transform.position.x, transform.root.gameObject.transform.position.y, transform.position.z);
        transform.position = new Vector3(transform.root.gameObject.transform.position.x, transform.position.y, transform.root.gameObject.transform.position.z);
        Balance.instance.gameObject.AddComponent<Rigidbody2D>();
    }
}

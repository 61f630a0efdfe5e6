/*
 * Drives a short death-and-fall sequence. OnActtack kills the Enamy singleton and flings it; two
 * chained 0.3 s Invoke delays then lower and turn this transform, and finally drop its root and
 * the PlayerNogun gun under physics. OnTakeGun swaps the picked-up gun for the PlayerNogun attack
 * gun.
 */
using UnityEngine;

public class AnimatorCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

   public void OnTakeGun()
    {
        PlayerNogun.instance.gunActtack.SetActive(true);
        GetGun.instance.gun.SetActive(false);
    }
    public void OnActtack()
    {
        Enamy.instance.OnDie();
        Enamy.instance.amin.SetTrigger("die");
        Enamy.instance.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 3);
        Invoke("DowndTheObect",0.3f);
    }
    void DowndTheObect()
    {
        transform.Translate(0,-0.25f, 0);
        transform.Rotate(0,90f,0);
        Invoke("OnFall",0.3f);
    }
    void OnFall()
    {
        // Moving the root carries this child with it, so the second assignment puts the child back
        // at its old world x and z while the root ends centred beneath it.
        transform.root.gameObject.transform.position = new Vector3(this.transform.position.x,
            transform.root.gameObject.transform.position.y,this.transform.position.z);
        transform.position = new Vector3(transform.root.gameObject.transform.position.x,
            this.transform.position.y, transform.root.gameObject.transform.position.z);
        transform.root.gameObject.AddComponent<Rigidbody2D>();
        // Assumes the root object carries a PlayerNogun component.
        transform.root.gameObject.GetComponent<PlayerNogun>().gun.AddComponent<Rigidbody2D>();
    }

}

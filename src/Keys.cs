/*
 * Moves a collectible key toward a target: for its first half second it drifts to one random point
 * beside and below its start, then it follows the target; within 0.5 units it starts the UI key
 * effect, plays its sound, hides itself and is destroyed a second later.
 */
using UnityEngine;

public class Keys : MonoBehaviour
{
    public Transform taget;
    float Speed;
    bool move = true;
    bool isMoveChange;
    Vector3 position;
    // Start is called before the first frame update
    void Start()
    {
        isMoveChange = false;
        Invoke("Changed", 0.5f);
        Speed = Random.Range(3f, 8f);
    }
    bool dithang;
    void Changed()
    {
        isMoveChange = true;
        Invoke("DiThang", 0.1f);
    }
    void DiThang()
    {
        dithang = true;
    }    
    // Update is called once per frame
    void Update()
    {
        if (!move)
        {
            return;
        }
        if (isMoveChange)
        {
            if (taget)
            {
                position = taget.position;
            }
        }
        else
        {
            // position starts as the zero vector, so the random drift point is picked once; the x
            // offset is an integer from -5 to 4.
            if (taget && position == new Vector3(0f,0f,0f))
            {
                position = new Vector3(transform.position.x + Random.Range(-5, 5), transform.position.y - Random.Range(0f, 10f), transform.position.z);
            }
        }
        if (taget)
        {
            transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * 2f);
            if (Vector2.Distance(transform.position, taget.position)<0.5f)
            {
                Uimanager.instance.StartCoroutine(Uimanager.instance.AddKeyEffEnd());
                GetComponent<AudioSource>().Play();
                GetComponent<SpriteRenderer>().enabled = false;
                move = false;
                Destroy(gameObject, 1f);
            }
        }
    }
}

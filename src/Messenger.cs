using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Message pop-up whose animator starts after a 2 s delay and whose methods play its sounds.
/// </summary>
public class Messenger : MonoBehaviour
{
    public static Messenger instance;
    private int check=0;

    // Start is called before the first frame update
    void Start()
    {

        instance = this;
       Invoke("MessenderOnStart",2);
    }
   public void MessenderOnStart()
    {
        GetComponent<Animator>().enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void MessenderOn()
    {
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Ends Story2's script only on the first call; later calls just play the child's sound. Story2
    /// must be present.
    /// </summary>
    public void MessenderOn1()
    {
        check++;
        if(check==1)
        {
            Story2.instance.OnEndScript();
        }
        gameObject.transform.GetChild(0).GetComponent<AudioSource>().Play();
    }
}

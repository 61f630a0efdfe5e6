/*
 * Removes any info object, then makes playerMain push the ball for scripts 1 and 2. Only script 1
 * also turns the kick-check object off. Other values only remove the info object.
 */
using UnityEngine;

public class ManagerTroll7 : MonoBehaviour
{
    public GameObject playerMain;
    public GameObject ball;
    public Vector2 focore;
    public static ManagerTroll7 instance;
    public GameObject keckcheck;
    void Start()
    {
        instance = this;
    }
    public void KichBan(int kb)
    {
        if (ObjectShowInfor.instance)
            Destroy(ObjectShowInfor.instance.gameObject);
        switch (kb)
        {
            case 1:
                playerMain.GetComponent<Playerlv3>().OnPush(ball);
                keckcheck.SetActive(false);
                break;
            case 2:
                playerMain.GetComponent<Playerlv3>().OnPush(ball);
                break;
        }
    }
}

/*
 * Keeps a character upright and near its starting x, and applies the visible part of its death.
 */
using UnityEngine;

public class SetPosition : MonoBehaviour
{
    public float xPosition;
    public float maxDistanceX = 2;
    public GameObject blood;
    public Material mtDie;
    public static SetPosition instance;
    void Start()
    {
        // instance is overwritten by each SetPosition's Start, so it refers to the last one
        // started.
        instance = this;
        xPosition = transform.position.x;
        
    }

    void Update()
    {
        transform.eulerAngles = new Vector3(0, 0, 0);
        if (ManagerTroll1.instance.script == 1)
        {
            // Scripts 1 and 3 limit x to the start ± 2; for example, a start of 1 and a drift to
            // 3.5 gives 3. The two-argument Vector3 also sets z to 0.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, xPosition - 2, xPosition + 2), transform.position.y);

        }
        if (ManagerTroll1.instance.script == 3)
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, xPosition - 2, xPosition + 2), transform.position.y);
        }
        if (!ManagerTroll1.isPlay)
        {
            transform.position = new Vector3(xPosition, transform.position.y);

        }
    }
    public void OnDie()
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtDie;
        blood.SetActive(true);
        // Only the first character to die is recorded in dieObject.
        if(Uimanager.instance.dieObject == null)
        {
            Uimanager.instance.dieObject = gameObject;
        }
        SoundManager.instance.die.Play();

    }
}

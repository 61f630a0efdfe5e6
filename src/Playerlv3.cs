/*
 * Drives one character. Its animator starts disabled and gets either a fixed or a random Blend
 * pose. Public methods swap materials, toggle the box objects, set facing by turning the
 * animator's object on Y, and start push or kick actions. While isMainPlayer or iskick is set,
 * Update pins post to tagetPush or kickPost every frame. Death runs once through Ondie. Two
 * optional physical follow-ups come after it: OnDieFocore2D swaps child 0 for child 2 and launches
 * it, and OnDieFocore3D frees every body3D rigid body.
 */
using System.Collections.Generic;
using UnityEngine;

public class Playerlv3 : MonoBehaviour
{
    public GameObject post;
    public Animator amin;
    public bool isMainPlayer;
    public Transform tagetPush;
    public GameObject kickPost; public bool iskick;
    public Material mtGirl, mtDie;
    public GameObject vay;
    public GameObject icon, choseUi;
    public Transform tagetIcon;
    public List<GameObject> box = new List<GameObject>();
    public List<GameObject> body3D = new List<GameObject>();
    /// <summary>
    /// True until the first Ondie call. No shown code sets it back, so death effects happen once.
    /// </summary>
    bool isfordie = true;
    public GameObject RIP;
    public GameObject nguc, mong, chanr, chanl,than;
    public GameObject hp; float timecount;
    void Start()
    {
        // When AdModStyle is 0, the animator starts at once at Blend 0. Otherwise, and also when
        // there is no Managerlv instance, it starts after a random 0 to 1.9 s delay, so characters
        // begin at different times.
        amin.enabled = false;
        float countime = Random.Range(0f, 1.9f);
        if (Managerlv.instance)
        {
            if (Managerlv.instance.AdModStyle == 0)
            {
                amin.enabled = true;
                amin.SetFloat("Blend", 0);
            }
            else
            {
                Invoke("RandumAnimation", countime);
            }
        }
        else
        {
            Invoke("RandumAnimation", countime);
        }
    }
    void RandumAnimation()
    {
        amin.enabled = true;
        // The integer Random.Range excludes its maximum, so a is 1 to 7. Blend becomes 0 for 1 and
        // 3, 0.142 for 2, 4 and 6, and 0.571 for 5 and 7. Those chances are 2/7, 3/7 and 2/7.
        int a = Random.Range(1, 8);
        float opition = 0;
        switch (a)
        {
            case 1:
                opition = 0f;
                break;
            case 2:
                opition = 0.142f;
                break;
            case 3:
                opition = 0f;
                break;
            case 4:
                opition = 0.142f;
                break;
            case 5:
                opition = 0.571f;
                break;
            case 6:
                opition = 0.142f;
                break;
            case 7:
                
                opition = 0.571f ;
                break;
        }
        amin.SetFloat("Blend", opition);
    }
    public void IsGirl(bool isgirl)
    {
        // False changes nothing. True needs at least four body3D entries, with CapsuleColliders on
        // entries 1 and 3, and a SkinnedMeshRenderer on child 0's first child.
        if (isgirl)
        {
            body3D[1].GetComponent<CapsuleCollider>().enabled = true;
            body3D[3].GetComponent<CapsuleCollider>().enabled = true;
            vay.SetActive(true);
            transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtGirl;
            mong.GetComponent<MeshRenderer>().material = mtGirl;
            chanr.GetComponent<MeshRenderer>().material = mtGirl;
            chanl.GetComponent<MeshRenderer>().material = mtGirl;
            Debug.Log("dm");
        }
    }
    public void ColorChange(Material MT)
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = MT;
    }
    public void IsZombie(Material mt)
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mt;
        // Unlike SetBox, this can only hide the boxes, and it also swaps the skin material.
        for (int i = 0; i < box.Count; i++)
        {
            box[i].SetActive(false);
        }
    }
    public void SetBox(bool isShow)
    {
        for (int i = 0; i < box.Count; i++)
        {
            box[i].SetActive(isShow);
        }
    }
    public void CreateIcon()
    {
        // Loads the prefab named "icon" from a Resources folder and spawns it without a parent.
        // Each call overwrites the reference with a new instance, and Update keeps it 0.4 above
        // tagetIcon.
        GameObject icn = Resources.Load("icon") as GameObject;
        icon = Instantiate(icn);
    }
    public void OnSitDown(bool isRight)
    {
        GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        // This sets an absolute yaw of 90 or -90. OnPush and OnKick instead add to the current
        // rotation.
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0f, isRight ? 90 : -90, 0f);
    }
    public void OnWaking(bool isRight)
    {
        GetComponent<Playerlv3>().amin.SetTrigger("walking");
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0f, isRight ? 90 : -90, 0f);
    }
    public void Run(bool isRight)
    {
        GetComponent<Playerlv3>().amin.SetTrigger("run");
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0f, isRight ? 90 : -90, 0f);
    }
    public void Turning(float angle)
    {
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0f, angle, 0f);
    }
    public void BackPlayerToPosAmin()
    {
        // Moves the root to the animator's world x, then resets the animator to its fixed local
        // offset. This keeps the model roughly in place horizontally after an animation has moved
        // it.
        transform.position = new Vector3(amin.transform.position.x, transform.position.y, transform.position.z);
        amin.transform.localPosition = new Vector3(0f, -0.533f, 0.66f);
    }
    public void BackPlayerToPosAminXY()
    {
        transform.position = new Vector3(amin.transform.position.x, amin.transform.position.y, transform.position.z);
        amin.transform.localPosition = new Vector3(0f, -0.533f, 0.66f);
    }
    void Update()
    {
        if(icon)
        icon.transform.position = new Vector3(tagetIcon.position.x, tagetIcon.position.y + 0.4f, tagetIcon.position.z);
        // After OnKick both flags are true. The kickPost assignment runs second, so it wins.
        if (isMainPlayer)
        {
            post.transform.position = tagetPush.transform.position;
        }
        if (iskick)
        {
            post.transform.position = kickPost.transform.position;
        }
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A ball kills only players that are not main players. During the 4 s push window this
        // player ignores ball hits.
        if (collision.gameObject.CompareTag("ball") && !isMainPlayer)
        {
            Ondie();
            
        }
    }
    public void OnTanXac()
    {
        // a is 1 to 9, so child 2 needs at least ten children. Disabling that child's hinge
        // detaches one random piece.
        int a = Random.Range(1, 10);
        transform.GetChild(2).transform.GetChild(a).GetComponent<HingeJoint2D>().enabled = false;
    }
    public void OnDieFocore3DTaget(Vector3 value, int taget)
    {
        body3D[taget].GetComponent<Rigidbody>().velocity = value;
    }
    public void OnDieFocore3D(Vector3 value)
    {
        // The animator is stopped first so it no longer drives the bones. Only parts with a
        // Rigidbody are changed, and only the first collider found is enabled, checked in the
        // order capsule, box, sphere.
        amin.enabled = false;
        for (int i = 0; i < body3D.Count; i++)
        {
            if (body3D[i].GetComponent<Rigidbody>())
            {
                if (body3D[i].GetComponent<CapsuleCollider>())
                {
                    body3D[i].GetComponent<CapsuleCollider>().enabled = true;
                }
                else if (body3D[i].GetComponent<BoxCollider>())
                {
                    body3D[i].GetComponent<BoxCollider>().enabled = true;
                }
                else if (body3D[i].GetComponent<SphereCollider>())
                {
                    body3D[i].GetComponent<SphereCollider>().enabled = true;
                }
                body3D[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                if (body3D[i].GetComponent<CharacterJoint>())
                {
                    body3D[i].GetComponent<CharacterJoint>().enableCollision = true;
                    body3D[i].GetComponent<CharacterJoint>().enableProjection = true;
                    // A projection angle of 180 sets how far the joint may stray before projection
                    // corrects it.
                    body3D[i].GetComponent<CharacterJoint>().projectionAngle = 180f;
                }
            }
        }

        // Velocity is set in a second pass, after every constraint has been cleared, and each body
        // gets the same value.
        for (int i = 0; i < body3D.Count; i++)
        {
            if (body3D[i].GetComponent<Rigidbody>())
            {
                body3D[i].GetComponent<Rigidbody>().velocity = value;
            }
        }
    }
    public void ShowDP3D()
    {
        body3D[0].transform.GetChild(0).gameObject.SetActive(true);
        // The shown child is destroyed after 4 s, so a later call affects whatever child is then
        // at index 0.
        Destroy(body3D[0].transform.GetChild(0).gameObject, 4f);
    }
    public void OnDieFocore2D(Vector2 value)
    {
        // Child 0 is hidden and child 2 is shown in its place. Only the first child of child 2
        // receives the velocity.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(2).transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = value;
        if(hp)
        {
            Destroy(hp, 3f);
        }
    }

    public void Ondie()
    {
        if (isfordie)
        {
            isfordie = false;
            SoundManager.instance.OnPlayDie();
            if (Managerlv.instance)
            {
                // In this mode Start chose a random Blend, so it is reset to 0 before the die
                // trigger fires.
                if (Managerlv.instance.AdModStyle != 0)
                {
                    amin.SetFloat("Blend", 0);
                }
            }
            amin.SetTrigger("die");
            // The death material applies only when the character has exactly three children.
            if(transform.childCount==3)
            transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtDie;
            // The collider shrinks to a small capsule near the feet.
            GetComponent<CapsuleCollider2D>().offset = new Vector2(-0.047f, -0.42f);
            GetComponent<CapsuleCollider2D>().size = new Vector2(0.14f, 0.14f);
            if (Uimanager.instance)
            {
                if (Uimanager.instance.checkValueLevel == 5)
                {
                    GetComponent<CapsuleCollider2D>().enabled = false;
                }
                // The first dying character that has a choseUi claims dieObject. Later deaths do
                // not overwrite it.
                if (Uimanager.instance.dieObject == null && choseUi != null)
                {
                    Uimanager.instance.dieObject = gameObject;
                }
                if (icon != null)
                {
                    icon.GetComponent<Icon>().Loadicon("0");
                }
            }
        }
    }

    public void OnPush(GameObject ball)
    {
        Vector3 posball = ball.transform.position;
        // A ball to the right turns the model -90. A ball to the left, or at the same x, turns it
        // +90. The rotation is relative, so repeated calls add up.
        if(posball.x >transform.position.x)
        {
            amin.gameObject.transform.Rotate(0, -90, 0);
        }
        else
        {
            amin.gameObject.transform.Rotate(0, 90, 0);
        }
        isMainPlayer = true;
        post.SetActive(true);
        amin.SetTrigger("push");
        // After 4 s, post stops following tagetPush and ball hits can kill this player again. Post
        // itself stays active.
        Invoke("OnDelay", 4);
    }
    void OnDelay() {
        isMainPlayer = false;
    }
    public void OnKick(GameObject obs)
    {
        Vector3 posball = obs.transform.position;
        if (posball.x > transform.position.x)
        {
            amin.gameObject.transform.Rotate(0, -90, 0);
        }
        else
        {
            amin.gameObject.transform.Rotate(0, 90, 0);
        }
        // Nothing in this method schedules either flag to be cleared, unlike OnPush.
        isMainPlayer = true;
        iskick = true;
        post.SetActive(true);
        amin.SetTrigger("kick");
    }
}

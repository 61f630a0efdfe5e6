/*
 * Central audio hub reached through a static instance set in Awake. Start fills each sound list
 * with the AudioSource of every child of its matching parent transform, adding to whatever the
 * lists already hold. The rock, domino, soccer, car and combo methods each play one list entry per
 * call, using a private index that advances after every call and wraps to zero at the list's end,
 * so repeated hits cycle through the variants. OnHooray is a coroutine that plays the hooray
 * sources one per second, and OnOffHooray stops them all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource die;
    public AudioSource die2;
    public AudioSource shoot;
    public AudioSource hit;
    public AudioSource hitFight;
    public AudioSource whell;
    public AudioSource balloon;
    public AudioSource win;
    public AudioSource lost;
    public AudioSource fart;
    public AudioSource laugh;
    public AudioSource elevator;
    public AudioSource fartShort;
    public AudioSource sadLoveStory;
    public AudioSource sadLove;
    public AudioSource metaHit;
    public AudioSource bikeCrash;
    public AudioSource CarCrash;
    public AudioSource sword;
    public AudioSource play;
    public AudioSource woodHit;
    public AudioSource UIClick;
    public AudioSource UIClick1;
    public AudioSource zombie;
    public AudioSource train;
    public AudioSource tankShoot;
    public AudioSource key;
    public List<AudioSource> hitRock;
    public List<AudioSource> hitDomino;
    public List<AudioSource> hitSoccor;
    public List<AudioSource> carList;
    public List<AudioSource> comboList;
    public List<AudioSource> hooray;
    public Transform PostRock;
    public Transform PostDomino;
    public Transform PostSoccor;
    public Transform PostCar;
    public Transform combo;
    public Transform hoorayP;
    public static SoundManager instance;
    /// <summary>
    /// Index of the next combo sound; with three combo sources, successive calls play 0, 1, 2, then
    /// 0 again.
    /// </summary>
    int comb;
    public IEnumerator OnHooray()
    {
        for (int i = 0; i < hooray.Count; i++)
        {
            // The wait comes before each play, so the first cheer starts one second after the
            // coroutine begins.
            yield return new WaitForSeconds(1f);
            hooray[i].Play();
        } 
    }
    public void OnOffHooray()
    {
        for (int i = 0; i < hooray.Count; i++)
        {
            hooray[i].Stop();
        }
    }
    public void OnPlayDie()
    {
        die.Play();
    }
    public void OnCombo()
    {
        for (int i = 0; i < comboList.Count; i++)
        {
            if (i == comb)
            {
                comboList[i].Play();
            }
        }
        comb += 1;
        // The wrap check runs after the increment, so for a non-empty list the index stays within
        // 0 to Count minus 1.
        if (comb == comboList.Count)
        {
            comb = 0;
        }
    }
    int cr;
    public void OnCar()
    {
        for (int i = 0; i < carList.Count; i++)
        {
            if (i==cr)
            {
                carList[i].Play();
            }
        }
        cr+=1;
        if (cr==carList.Count)
        {
            cr = 0;
        }
    }
    int roc;
    public void OnHitRock()
    {
        for (int i = 0; i < hitRock.Count; i++)
        {
            if (i == roc)
            {
                hitRock[i].Play();
            }
        }
        roc += 1;
        if (roc == hitRock.Count)
        {
            roc = 0;
        }
    }
    int domino;
    public void OnHitDomino()
    {
        for (int i = 0; i < hitDomino.Count; i++)
        {
            if (i == domino)
            {
                hitDomino[i].Play();
            }
        }
        domino += 1;
        if (domino == hitDomino.Count)
        {
            domino = 0;
        }
    }
    int soccor;
    public void OnHitSoccor(float sp)
    {
        for (int i = 0; i < hitSoccor.Count; i++)
        {
            if (i == soccor)
            {
                hitSoccor[i].Play();
            }
        }
        soccor += 1;
        if (soccor == hitSoccor.Count)
        {
            soccor = 0;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Iterating a Transform visits its direct children in hierarchy order, which sets the
        // playing order of each list.
        foreach (Transform i in hoorayP)
        {
            hooray.Add(i.GetComponent<AudioSource>());
        }
        foreach (Transform i in combo)
        {
            comboList.Add(i.GetComponent<AudioSource>());
        }
        foreach (Transform i in PostRock)
        {
            hitRock.Add(i.GetComponent<AudioSource>());
        }   
        foreach (Transform i in PostDomino)
        {
            hitDomino.Add(i.GetComponent<AudioSource>());
        }
        foreach (Transform i in PostCar)
        {
            carList.Add(i.GetComponent<AudioSource>());
        }
        foreach (Transform i in PostSoccor)
        {
            hitSoccor.Add(i.GetComponent<AudioSource>());
        }
    }
    void Awake()
    {
        // Setting the instance in Awake makes it available to other components' Start calls and
        // collision handlers.
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Shows one named icon under this object's first child with a brief scale pulse and a sound, and
 * can type a message into a Text character by character; Start and MakeText both go through
 * Loadicon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Icon : MonoBehaviour
{
    public Text text;
    string vl;
    float countcheck;
    private void Awake()
    {
        transform.Translate(100, 100,100);
    }
    void Start()
    {
        Loadicon("cuoi");
    }
    public void MakeText(string txt)
    {
        text.text = string.Empty;
        Loadicon("Canvas");
        StartCoroutine(DelayText(txt));
    }
    /// <summary>
    /// Waits 0.1 s, then adds one character every 0.015 s, so a 20-character message finishes 0.4 s
    /// after the call.
    /// </summary>
    IEnumerator DelayText(string tx)
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < tx.Length; i++)
        {
            yield return new WaitForSeconds(0.015f);
            text.text += tx[i];
        }
        
    }
    /// <summary>
    /// Matching children are shown and play the sound while all others are hidden, so an unknown
    /// name hides every icon silently.
    /// </summary>
    public void Loadicon(string icName)
    {
        StartCoroutine(DelayZoom());
        for (int i = 0; i < transform.GetChild(0).transform.childCount; i++)
        {
            
            if (transform.GetChild(0).GetChild(i).gameObject.name == icName)
            {
                transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                GetComponent<AudioSource>().Play();
            }
            else
            {
                transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Grows x and y by 0.05 for five 0.01 s steps, then shrinks them for five more, peaking at
    /// 1.25 from scale 1, and the last line leaves the scale at exactly 1.
    /// </summary>
    IEnumerator DelayZoom()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.01f);
            if (i < 5)
            {
                transform.localScale += new Vector3(0.05f, 0.05f, 0.001f);
            }
            else
            {
                transform.localScale -= new Vector3(0.05f, 0.05f, 0.001f);
            }
            
        }
        transform.localScale = new Vector3(1, 1, 1);
    }
    private void FixedUpdate()
    {
        
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows a countdown of about checkMinues minutes and 59 seconds from a start time saved in
/// PlayerPrefs. When it runs out, the gift is marked ready and the "show" animator bool is set.
/// GetGift pays out only when ready and restarts the countdown; otherwise it flashes the text.
/// GetTime takes six minutes off the current wait. Awake loads the saved time before any Update
/// runs.
/// </summary>
public class TimeDelayGetKey : MonoBehaviour
{
    public static TimeDelayGetKey instance;
    System.TimeSpan timeNow;
    public GameObject gift;
    System.DateTime timeNowData;
    public GameObject keyPaticall;
    public GameObject adsbtn;
    bool isNew;
    int timeSeconds;
    int timeMinutes;
    public bool isGift;
    /// <summary>
    /// Added to the seconds part of the elapsed span, so the displayed seconds count down from 59
    /// to 0.
    /// </summary>
    int checkSecons = 59;
    /// <summary>
    /// Minute budget for the current countdown, loaded from "TIMEADS" (29 on first run). It is
    /// static, so every instance shares it.
    /// </summary>
    public static int checkMinues = 29;
    /// <summary>
    /// True while DelayColorl flashes the text; Update prefixes the countdown with a message during
    /// that time.
    /// </summary>
    bool isDelayNotInap;
    IEnumerator DelayColorl()
    {
        isDelayNotInap = true;
      
        for (int i = 0; i < 4; i++)
        {
            gift.GetComponent<Text>().color = Color.white;
            yield return new WaitForSeconds(0.25f);
            gift.GetComponent<Text>().color = Color.red;
            yield return new WaitForSeconds(0.25f);
        }
        isDelayNotInap = false;

    }
    void Start()
    {
        foreach (var item in GetComponentsInChildren<Button>())
        {
            if(item.name.Equals("Button"))
            {
                // Every child button named exactly "Button", and the gift text below, is shifted
                // right by 0.55 world units once at start.
                Vector2 pos = item.GetComponent<RectTransform>().transform.position;
                item.GetComponent<RectTransform>().transform.position = new Vector2(pos.x + 0.55f, pos.y);
            }
        }
        Vector2 posg = gift.GetComponent<RectTransform>().transform.position;
        gift.GetComponent<RectTransform>().transform.position = new Vector2(posg.x + 0.55f, posg.y);
        isGift = false;
        adsbtn.GetComponentInChildren<Text>().text = "watch to Get 5 Key";
        adsbtn.SetActive(false);

    }
    private void Awake()
    {
        instance = this;
        SetTime();
        SetADSbtn();   
    }
    void SetDelay()
    {
       

    }
    void Update()
    {
        
        if (isGift)
        {
            gift.GetComponent<Text>().text = "00 : 00";
            return;
        }
        // Start minus now is negative once time has passed. Example: 90 s elapsed gives Seconds
        // -30, so timeSeconds is 29. TotalMinutes -1.5 truncates to -1, so timeMinutes is 28 and
        // the text shows 28 : 29.
        timeNow = timeNowData - System.DateTime.Now;
        timeSeconds = timeNow.Seconds;
        timeSeconds = checkSecons + timeSeconds;
        timeMinutes = (int)timeNow.TotalMinutes;
        timeMinutes = checkMinues + timeMinutes;
        // At 29 min 59 s elapsed, Seconds is -59 and minutes truncate to -29, so both reach 0 and
        // the gift unlocks. A negative minute count, for example after GetTime cuts the budget,
        // unlocks at once.
        if ((timeMinutes <= 0 && timeSeconds <= 0) || timeMinutes < 0)
        {
            GetComponent<Animator>().SetBool("show", true);
            adsbtn.SetActive(false);
            isGift = true;
            return;
        }
        if(isDelayNotInap)
        {
            gift.GetComponent<Text>().text = "Get key after   " + (timeMinutes + " : " + timeSeconds).ToString();
            return;
        }
        gift.GetComponent<Text>().text = (timeMinutes + " : " + timeSeconds).ToString();
    }
    void SetADSbtn()
    {
       
    }
    public void GetGift()
    {
        Debug.Log(isGift);
        if(isGift)
        {
           
            ResetTime();
            GetComponent<Animator>().SetBool("show", false);
            // The coroutine is started on UImanagerMain's instance, so it is run by that object
            // rather than by this one.
            UImanagerMain.instance.StartCoroutine(UImanagerMain.instance.DelayAdd(30, true));
            isGift = false;
            Instantiate(keyPaticall, transform.position, Quaternion.identity);
            SoundManager.instance.key.Play();
            MainMenuShare.instance.GetGift();
        }
        else
        {
            // Pressed before the countdown ends: the text flashes white and red four times over
            // two seconds.
            StartCoroutine(DelayColorl());
        }
       
    }
    void SetTime()
    {
        if (!PlayerPrefs.HasKey("TIMEADS"))
        {
            PlayerPrefs.SetInt("TIMEADS", 29);
            PlayerPrefs.Save();
        }
           
        // The start time is stored as six separate fields. Seconds are whole, so any fraction of a
        // second is dropped when the time is rebuilt.
        if (!PlayerPrefs.HasKey("YEAR"))
        {
            PlayerPrefs.SetInt("YEAR", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("MONTH", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("DAY", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("HOUSE", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("MINUE", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("SECOND", System.DateTime.Now.Second);
            PlayerPrefs.Save();
        }    
        timeNowData = new System.DateTime(PlayerPrefs.GetInt("YEAR"), PlayerPrefs.GetInt("MONTH"), PlayerPrefs.GetInt("DAY"), PlayerPrefs.GetInt("HOUSE"), PlayerPrefs.GetInt("MINUE"), PlayerPrefs.GetInt("SECOND")); 
        checkMinues = PlayerPrefs.GetInt("TIMEADS");
    }
    void ResetTime()
    {
        // Restarts the countdown from now and restores the 29-minute budget in both the prefs and
        // the static field.
        PlayerPrefs.SetInt("YEAR", System.DateTime.Now.Year);
        PlayerPrefs.SetInt("MONTH", System.DateTime.Now.Month);
        PlayerPrefs.SetInt("DAY", System.DateTime.Now.Day);
        PlayerPrefs.SetInt("HOUSE", System.DateTime.Now.Hour);
        PlayerPrefs.SetInt("MINUE", System.DateTime.Now.Minute);
        PlayerPrefs.SetInt("SECOND", System.DateTime.Now.Second);
        PlayerPrefs.SetInt("TIMEADS",29);
        PlayerPrefs.Save();
        timeNowData = new System.DateTime(PlayerPrefs.GetInt("YEAR"), PlayerPrefs.GetInt("MONTH"), PlayerPrefs.GetInt("DAY"), PlayerPrefs.GetInt("HOUSE"), PlayerPrefs.GetInt("MINUE"), PlayerPrefs.GetInt("SECOND"));
        checkMinues = PlayerPrefs.GetInt("TIMEADS");

    }
    public void GetTime()
    {
        // Cuts six minutes from both the live budget and the saved one, so the cut still holds
        // after a restart.
        checkMinues -= 6;
        PlayerPrefs.SetInt("TIMEADS", (PlayerPrefs.GetInt("TIMEADS") - 6));
        PlayerPrefs.Save();
    }
    public void GetADS()
    {
        MainMenuShare.instance.LogADS();
        UnityAds.instance.ADSgetKey();
        
    }
    
}

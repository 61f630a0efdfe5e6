/*
 * Downloads a JSON configuration from linkId at start. It uses the data to switch the main menu's
 * buttons and to push ad timing settings into AdmodADS. Start records whether an earlier run
 * already set LOADMAIN, and the coroutine acts only when the TESTER field is "0". The chosen
 * button mode is kept in isLoad so BackHome can reapply it after a return to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Alledor.MiniJSONlordavio;

public class LoadAPIID : MonoBehaviour
{
    
    public static LoadAPIID instance;
    public string linkId;
    string checkStr;
    /// <summary>
    /// "x" marks that no menu mode was received in this run, and in that case BackHomeDelay leaves
    /// the buttons untouched.
    /// </summary>
    string isLoad = "x";
    string isLv;
    public bool isChangeLv;
    public bool isShowbtnADS;
    // Start is called before the first frame update
    private void Awake()
    {
       
    }
    void Start()
    {

        instance = this;
        isChangeLv = false;
        isShowbtnADS = true;

        if(PlayerPrefs.GetInt("LOADMAIN") == 1)
        {
            isChangeLv = true;
        }
        StartCoroutine(GetDataInternet());

    }
    public IEnumerator GetDataInternet()
    {
        
        WWW www = new WWW(linkId);
        yield return www;
        // On a network error, the defaults set in Start stay in place.
        if (www.error != null)
            yield break;
        checkStr = www.text;
        var dictJsonTest = Json.Deserialize(checkStr) as Dictionary<string, object>;
        // A missing key, or a value that is not a JSON object, throws here or further down and
        // ends the coroutine with the remaining settings unapplied.
        Dictionary<string, System.Object> testObj = (Dictionary<string, System.Object>)dictJsonTest["MAIN"];
        //for android
        if (dictJsonTest["TESTER"].ToString() == "0")
        {
            // The menu decision is made only once. After ISLOAD "1" stores LOADMAIN 1, later runs
            // skip this block, and Start sets isChangeLv whatever LEVEL was.
            if (PlayerPrefs.GetInt("LOADMAIN") == 0)
            {
                isLoad = testObj["ISLOAD"].ToString();
                if (isLoad == "1")
                {
                    UImanagerMain.instance.ChangeBtn();
                    isLv = testObj["LEVEL"].ToString();
                    PlayerPrefs.SetInt("LOADMAIN", 1);
                    if (isLv == "1")
                        isChangeLv = true;
                }
                else
                {
                    UImanagerMain.instance.ChangeBtnTest();

                }
            }

            if ( testObj["BTNVIDEO"].ToString() == "1")
                isShowbtnADS = true;
            else
                isShowbtnADS = false;


            Dictionary<string, System.Object> admodObj = (Dictionary<string, System.Object>)dictJsonTest["ADMOD"];
            Dictionary<string, System.Object> dataAdmodObj = (Dictionary<string, System.Object>)admodObj["DATA"];
            Dictionary<string, System.Object> setObj = (Dictionary<string, System.Object>)dataAdmodObj["SETTING"];

            string adStatus = admodObj["ISLOAD"].ToString();
            Debug.Log(adStatus);

            if (adStatus == "1")
            {
                // For example, TIME "30" makes AdmodADS show an interstitial at most once per 30
                // seconds.
                AdmodADS.instance.timeCount = float.Parse(setObj["TIME"].ToString());
                AdmodADS.instance.maxCountFall = int.Parse(setObj["DIE"].ToString());
                AdmodADS.instance.maxCountWin = int.Parse(setObj["WIN"].ToString());

                AdmodADS.instance.showBackMain = int.Parse(setObj["BACK"].ToString()) == 1 ? true : false;
            }

        }

    }

    public void BackHome()
    {
        // Runs once the main menu has loaded and UImanagerMain.instance is set again.
        Invoke("BackHomeDelay", 0.5f);
    }
  
    void BackHomeDelay()
    {

        if (isLoad == "1")
        {
            UImanagerMain.instance.ChangeBtn();
            if (isLv == "1")
            {
                isChangeLv = true;
            }
        }
        else
        if(isLoad != "x")
        {
            UImanagerMain.instance.ChangeBtnTest();
          
        }
    }

}

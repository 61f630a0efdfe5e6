/*
 * Runs the main menu. On start it fills PlayerPrefs with first-run defaults, random per-level
 * unlock prices and a random six-letter name, then shows the coin balance and best combos. The
 * story, domino and troll mode buttons use flags to spot a first entry, write MOD, and load either
 * a fixed first scene or a random level scene, preferring level numbers saved under _STORY/_DOMINO
 * keys. OpenList records the chosen mode in isStoryChoose, which the list, play and purchase
 * methods read later, so it has to run before them. A level's lock value is also its price: 0
 * means unlocked, and any other value is the coin cost shown on the button and parsed back when
 * buying.
 */
using CompleteProject;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class UImanagerMain : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start rather than Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static UImanagerMain instance;

    public GameObject panelLislevel;
    public GameObject panelLislevelStory;
    public GameObject panelLis;
    public GameObject panelMenuStory;
    /// <summary>
    /// Rows of the domino level list. If empty, ChooseModOpenList fills it from panelLislevel's
    /// children on first use and reuses it afterwards.
    /// </summary>
    public List<GameObject> btnLevel = new List<GameObject>();
    /// <summary>
    /// Story counterpart of btnLevel, filled the same way from panelLislevelStory.
    /// </summary>
    public List<GameObject> btnLevelStory = new List<GameObject>();

    public Text coinsAdd;
    public Text coinsTxt;
    public Text bestComBoSTR;
    public Text bestComBoDM;
    public Text textShowOnList;
    public GameObject showNotInoughMoney;
    public GameObject ratingPanel;


    /// <summary>
    /// Scratch result of the "first entry" check in the Load* methods; it is recomputed on every
    /// call.
    /// </summary>
    bool isNew;

    /// <summary>
    /// Set only by OpenList. It picks the story or domino branch in ChooseModPlayNow,
    /// ChooseModOpenList, PlayPractice and Loadlevel.
    /// </summary>
    bool isStoryChoose;

    public GameObject btnADS;

    public GameObject shop;

    public GameObject removeads;

    public GameObject strBtn;
    public GameObject dmnBtn;

    public GameObject btnDominoMod;
    public GameObject btnKey;

    void Start()
    {
        // Closes any open ad window, then schedules the video icon half a second later through
        // Invoke.
        Adunion4Unity.Instance.CloseWindow();
        Invoke("ShowVideoIcon", 0.5f);
        Destroy(ratingPanel);

        // Scans every child Button and deactivates the two whose object names match exactly. A
        // renamed button would stay visible.
        Button[] bt = GetComponentsInChildren<Button>();
        for (int i = 0; i < bt.Length; i++)
        {
            if (bt[i].name.Equals("ButtonShare (1)"))
            {
                bt[i].gameObject.SetActive(false);
            }
            if (bt[i].name.Equals("ButtonrATING"))
            {
                bt[i].gameObject.SetActive(false);
            }
        }


        instance = this;
        // HEART and PRACTICE are reset on every menu start, not only on first launch, so PRACTICE
        // is 1 only when a purchased level is loaded through Loadlevel.
        PlayerPrefs.SetInt("HEART", 2);
        PlayerPrefs.SetInt("PRACTICE", 0);


        // First-launch block, keyed on IS_NEW existing. It sets every mode's "new" flag to 1, zero
        // coins, the current date and time split into six keys, and a name.
        if (!PlayerPrefs.HasKey("IS_NEW"))
        {
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("IS_NEW_DM", 1);
            PlayerPrefs.SetInt("MOD", 1);
            PlayerPrefs.SetInt("NEWSTR", 1);
            PlayerPrefs.SetInt("NEWDOMINO", 1);
            PlayerPrefs.SetInt("NEWTROLL", 1);
            PlayerPrefs.SetInt("COIN", 0);
            PlayerPrefs.SetInt("LOADMAIN", 0);
            PlayerPrefs.SetInt("YEAR", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("MONTH", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("DAY", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("HOUSE", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("MINUE", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("SECOND", System.DateTime.Now.Second);


            string chars = "abcdefghiklmnopqrstuyvxzw";

            string randomString = string.Empty;

            // Builds the name from six picks out of the 25-letter set. Range(0, Length) excludes
            // Length, so every index is valid.
            for (int i = 0; i < 6; i++)
            {
                int rn = UnityEngine.Random.Range(0, chars.Length);
                randomString += chars[rn];
            }
            PlayerPrefs.SetString("NAME", randomString);
            PlayerPrefs.Save();
        }

        // Separate guard so best-combo keys are created even when IS_NEW already exists.
        if (!PlayerPrefs.HasKey("MAX_COMBO_STORY"))
        {
            PlayerPrefs.SetInt("MAX_COMBO_STORY", 0);
            PlayerPrefs.SetInt("MAX_COMBO_DOMINO", 0);
            PlayerPrefs.SetInt("MAX_COMBO_TROLL", 0);
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("HEART", 2);


            PlayerPrefs.Save();
        }


        // Prices are generated once, guarded by LOCKLV1. Random.Range(5,16) gives 5..15, so domino
        // prices run 500..1500; story gives 10..26, so 1000..2600. Level 1 of each list is then
        // forced to 0 so it starts unlocked.
        if (!PlayerPrefs.HasKey("LOCKLV1"))
        {

            for (int i = 0; i < 30; i++)
            {

                int rndLoc = UnityEngine.Random.Range(5, 16);
                PlayerPrefs.SetInt("LOCKLV" + (i + 1).ToString(), rndLoc * 100);

            }

            for (int i = 0; i < 30; i++)
            {

                int rndLoc = UnityEngine.Random.Range(10, 27);
                PlayerPrefs.SetInt("LOCKLVSTORY" + (i + 1).ToString(), rndLoc * 100);

            }

            PlayerPrefs.SetInt("LOCKLV1", 0);
            PlayerPrefs.SetInt("LOCKLVSTORY1", 0);
            PlayerPrefs.Save();


        }


        // NEWSTR is cleared by the first LoadLvStory, so the domino mode button and key button
        // unlock on the next menu start after story has been entered once.
        if (PlayerPrefs.GetInt("NEWSTR") == 0)
        {
            SetUnLockmodAndKey();
        }


        bestComBoSTR.text = "Story: " + PlayerPrefs.GetInt("MAX_COMBO_STORY");
        bestComBoDM.text = "Domino: " + PlayerPrefs.GetInt("MAX_COMBO_DOMINO");


        // Copies the stored COIN value into the on-screen balance. Every later coin change calls
        // this again.
        OnValueUpdat();


        CheckShowBtnADS();





    }


    public void Rating()
    {
    }

    public void ShowRating()
    {
    }

    void OnValueUpdat()
    {
        coinsTxt.text = PlayerPrefs.GetInt("COIN").ToString();
    }

    /// <summary>
    /// Story mode entry. The first call (NEWSTR==1) sets IS_NEW to 1 and clears NEWSTR; every later
    /// call sets IS_NEW to 0. IS_NEW is written before it is read because LoadLvCrz writes the same
    /// key.
    /// </summary>
    public void LoadLvStory()
    {
        HideVideoIcon();
        if (PlayerPrefs.GetInt("NEWSTR") == 1)
        {
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("NEWSTR", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_NEW", 0);
        }

        PlayerPrefs.Save();



        PlayerPrefs.SetInt("MOD", 1);
        PlayerPrefs.Save();

        isNew = PlayerPrefs.GetInt("IS_NEW") == 1;



        // On first entry, coins are topped up to at least 70 (e.g. 20 becomes 70, 90 stays 90),
        // and the LoadAPIID flag chooses between two fixed story scenes.
        if (isNew)
        {
            Debug.Log("xxx"+LoadAPIID.instance.isChangeLv.ToString());
            if (PlayerPrefs.GetInt("COIN") < 70)
            {
                PlayerPrefs.SetInt("COIN", 70);
            }

            if (LoadAPIID.instance.isChangeLv)
            {
                SceneManager.LoadScene("StoryLv33");
            }
            else
            {
                SceneManager.LoadScene("StoryLv17");
            }

        }
        else
        {

            // Fallback level 1..60. It is used only when none of _STORY0.._STORY59 holds a nonzero
            // value; otherwise one stored value is picked at random and used directly as the scene
            // number (e.g. _STORY4=12 gives StoryLv12).
            int rndlv = UnityEngine.Random.Range(1, 61);
            List<int> tmpClrSave = new List<int>();

            for (int i = 0; i < 60; i++)
            {
                if (PlayerPrefs.GetInt("_STORY" + i.ToString()) != 0)
                {
                    tmpClrSave.Add(PlayerPrefs.GetInt("_STORY" + i.ToString()));
                }

            }

            if (tmpClrSave.Count == 0)
            {
                SceneManager.LoadScene("StoryLv" + rndlv.ToString());
            }
            else
            {
                SceneManager.LoadScene("StoryLv" + tmpClrSave[UnityEngine.Random.Range(0, tmpClrSave.Count)].ToString());

            }

        }
    }

    /// <summary>
    /// Domino mode entry. IS_NEW_DM starts at 1 and is cleared only on calls after the first, so
    /// only the first entry loads Level1 with the 70-coin top-up.
    /// </summary>
    public void LoadLvDomino()
    {
        HideVideoIcon();
        if (PlayerPrefs.GetInt("NEWDOMINO") == 1)
        {
            PlayerPrefs.SetInt("NEWDOMINO", 0);

        }
        else
        {
            PlayerPrefs.SetInt("IS_NEW_DM", 0);
        }
        PlayerPrefs.Save();

        PlayerPrefs.SetInt("MOD", 2);
        PlayerPrefs.Save();

        isNew = PlayerPrefs.GetInt("IS_NEW_DM") == 1;
        if (isNew)
        {
            if (PlayerPrefs.GetInt("COIN") < 70)
            {
                PlayerPrefs.SetInt("COIN", 70);

            }
            SceneManager.LoadScene("Level1");
        }
        else
        {


            // Same selection as story mode, but over 40 levels and _DOMINO0.._DOMINO39.
            int rndlv = UnityEngine.Random.Range(1, 41);
            List<int> tmpClrSave = new List<int>();

            for (int i = 0; i < 40; i++)
            {
                if (PlayerPrefs.GetInt("_DOMINO" + i.ToString()) != 0)
                {
                    tmpClrSave.Add(PlayerPrefs.GetInt("_DOMINO" + i.ToString()));
                }

            }

            if (tmpClrSave.Count == 0)
            {
                SceneManager.LoadScene("Level" + rndlv.ToString());
            }
            else
            {
                SceneManager.LoadScene("Level" + tmpClrSave[UnityEngine.Random.Range(0, tmpClrSave.Count)].ToString());

            }

        }
    }

    /// <summary>
    /// Troll mode. It shares the IS_NEW key with story mode and uses its own NEWTROLL flag. The
    /// first entry loads TrollLv1; later entries load TrollLv1..11, because the upper bound 12 is
    /// exclusive.
    /// </summary>
    public void LoadLvCrz()
    {
        HideVideoIcon();
        if (PlayerPrefs.GetInt("NEWTROLL") == 1)
        {
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("NEWTROLL", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_NEW", 0);
        }

        PlayerPrefs.Save();

        PlayerPrefs.SetInt("MOD", 3);
        PlayerPrefs.Save();

        isNew = PlayerPrefs.GetInt("IS_NEW") == 1;


        if (isNew)
        {
            SceneManager.LoadScene("TrollLv1");
        }
        else
        {
            SceneManager.LoadScene("TrollLv" + UnityEngine.Random.Range(1, 12).ToString());
        }
    }

    /// <summary>
    /// Stores the chosen mode for the later list and play methods and writes MOD (1 story, 2
    /// domino). Both branches open the same panels and differ only in the title texts.
    /// </summary>
    public void OpenList(bool isStory)
    {
        isStoryChoose = isStory;
        PlayerPrefs.SetInt("MOD", isStory ? 1 : 2);
        if (isStory)
        {
            panelLis.SetActive(true);
            panelMenuStory.SetActive(true);
            panelMenuStory.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Story Mod";
            textShowOnList.text = "Level select-Story mod";
        }
        else
        {
            panelLis.SetActive(true);
            panelMenuStory.SetActive(true);
            panelMenuStory.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Domino Mod";
            textShowOnList.text = "Level select-Domino mod";
        }

    }


    /// <summary>
    /// Quick play for the mode chosen in OpenList. It works like the Load* fallbacks but only looks
    /// at levels 1..30 and save slots 0..29.
    /// </summary>
    public void ChooseModPlayNow()
    {

        if (isStoryChoose)
        {
            int rndlv = UnityEngine.Random.Range(1, 31);
            List<int> tmpClrSave = new List<int>();

            for (int i = 0; i < 30; i++)
            {
                if (PlayerPrefs.GetInt("_STORY" + i.ToString()) != 0)
                {
                    tmpClrSave.Add(PlayerPrefs.GetInt("_STORY" + i.ToString()));
                }

            }

            if (tmpClrSave.Count == 0)
            {
                SceneManager.LoadScene("StoryLv" + rndlv.ToString());
            }
            else
            {
                SceneManager.LoadScene("StoryLv" + tmpClrSave[UnityEngine.Random.Range(0, tmpClrSave.Count)].ToString());

            }

        }
        else
        {
            int rndlv = UnityEngine.Random.Range(1, 31);
            List<int> tmpClrSave = new List<int>();

            for (int i = 0; i < 30; i++)
            {
                if (PlayerPrefs.GetInt("_DOMINO" + i.ToString()) != 0)
                {
                    tmpClrSave.Add(PlayerPrefs.GetInt("_DOMINO" + i.ToString()));
                }

            }

            if (tmpClrSave.Count == 0)
            {
                SceneManager.LoadScene("Level" + rndlv.ToString());
            }
            else
            {
                SceneManager.LoadScene("Level" + tmpClrSave[UnityEngine.Random.Range(0, tmpClrSave.Count)].ToString());

            }
        }
    }

    /// <summary>
    /// Builds the level list for the chosen mode. Each row is expected to have child 0 as the label
    /// and child 1 as the price/play holder, whose child 0 is text and children 1 and 2 are icons.
    /// </summary>
    public void ChooseModOpenList()
    {



        panelMenuStory.SetActive(false);



        if (isStoryChoose)
        {

            panelLislevel.transform.parent.gameObject.SetActive(false);
            panelLislevelStory.transform.parent.gameObject.SetActive(true);



            // Rows are collected from the panel's direct children only once; a repeat call, such
            // as the one after a purchase, only restyles the same rows.
            if (btnLevelStory.Count == 0)
            {
                foreach (Transform tr in panelLislevelStory.transform)
                {
                    btnLevelStory.Add(tr.gameObject);
                }
            }


            for (int i = 0; i < btnLevelStory.Count; i++)
            {
                btnLevelStory[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (i + 1).ToString();


                // A lock value of 0 shows "Play" and hides both icons. Any other value is shown as
                // the price. This branch hides child 1 of the holder, and PlayPractice reads that
                // same child to decide whether the row is locked.
                if (PlayerPrefs.GetInt("LOCKLVSTORY" + (i + 1).ToString()) == 0)
                {
                    btnLevelStory[i].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = "Play";
                    btnLevelStory[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    btnLevelStory[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                    btnLevelStory[i].transform.GetChild(1).GetComponent<Image>().color = Color.white;
                }
                else
                {
                    btnLevelStory[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);

                    // Locked story rows are faded to half alpha. The alpha is not restored in the
                    // unlocked branch, so a row bought in this session keeps its faded background.
                    Color tmpcolor = btnLevelStory[i].GetComponent<Image>().color;
                    tmpcolor.a = 0.5f;
                    btnLevelStory[i].GetComponent<Image>().color = tmpcolor;
                    btnLevelStory[i].transform.GetChild(1).GetComponent<Image>().color = Color.black;


                    btnLevelStory[i].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("LOCKLVSTORY" + (i + 1).ToString()).ToString();

                }


            }

        }
        else
        {
            panelLislevel.transform.parent.gameObject.SetActive(true);
            panelLislevelStory.transform.parent.gameObject.SetActive(false);



            if (btnLevel.Count == 0)
            {
                foreach (Transform tr in panelLislevel.transform)
                {
                    btnLevel.Add(tr.gameObject);

                }
            }


            for (int i = 0; i < btnLevel.Count; i++)
            {
                // Domino labels carry a "Level " prefix, which PlayPractice strips with
                // Substring(6) to get the number back.
                btnLevel[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = "Level " + (i + 1).ToString();


                if (PlayerPrefs.GetInt("LOCKLV" + (i + 1).ToString()) == 0)
                {
                    btnLevel[i].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = "Play";
                    btnLevel[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    btnLevel[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                    btnLevel[i].transform.GetChild(1).GetComponent<Image>().color = Color.white;
                }
                else
                {
                    btnLevel[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);

                    Color tmpcolor = btnLevel[i].GetComponent<Image>().color;
                    // Domino rows fade further (0.3 alpha) than story rows.
                    tmpcolor.a = 0.3f;
                    btnLevel[i].GetComponent<Image>().color = tmpcolor;
                    btnLevel[i].transform.GetChild(1).GetComponent<Image>().color = Color.black;


                    btnLevel[i].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("LOCKLV" + (i + 1).ToString()).ToString();

                }


            }
        }
        Invoke("ShowAdS", 0.2f);
    }

    void ShowAdS()
    {
    }

    /// <summary>
    /// Handles a tap on a list row passed in as txts. The level number and price are read back from
    /// the row's own texts, so they must match what ChooseModOpenList wrote.
    /// </summary>
    public void PlayPractice(GameObject txts)
    {


        if (isStoryChoose)
        {
            string levelPlay = txts.transform.GetChild(0).GetComponent<Text>().text;

            string coinsNeed = txts.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
            // The second icon under the price holder being inactive means the level is unlocked,
            // so it loads at once. timeScale is reset first in case TimeStop paused the menu.
            if (!txts.transform.GetChild(1).GetChild(1).gameObject.activeInHierarchy)
            {

                Time.timeScale = 1;

                // Story levels 1 and 19 swap scenes here: label "1" loads StoryLv19 and label "19"
                // loads StoryLv1. Loadlevel applies the same swap on the purchase path.
                if (levelPlay == "19")
                {
                    levelPlay = "1";
                }
                else if (levelPlay == "1")
                {
                    levelPlay = "19";
                }


                SceneManager.LoadScene("StoryLv" + levelPlay);
            }
            else
            {
                // Purchase: the displayed price is parsed back to an int. With COIN 1500 and price
                // 1200, COIN becomes 300, LOCKLVSTORYn becomes 0, the list is redrawn, and the
                // scene loads after the coin animation.
                if (PlayerPrefs.GetInt("COIN") >= int.Parse(coinsNeed))
                {

                    Time.timeScale = 1;
                    PlayerPrefs.SetInt("LOCKLVSTORY" + levelPlay, 0);
                    PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") - int.Parse(coinsNeed));
                    PlayerPrefs.Save();
                    OnValueUpdat();

                    ChooseModOpenList();
                    StartCoroutine(Loadlevel("StoryLv" + levelPlay, int.Parse(coinsNeed)));


                }
                else
                {
                    showNotInoughMoney.SetActive(true);
                }


            }

        }
        else
        {

            // "Level 12" with the first six characters removed gives "12", used in both the scene
            // name and the LOCKLV key.
            string levelPlay = txts.transform.GetChild(0).GetComponent<Text>().text.Substring(6);
            string coinsNeed = txts.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
            if (!txts.transform.GetChild(1).GetChild(1).gameObject.activeInHierarchy)
            {

                Time.timeScale = 1;
                SceneManager.LoadScene("Level" + levelPlay);
            }
            else
            {
                if (PlayerPrefs.GetInt("COIN") >= int.Parse(coinsNeed))
                {

                    Time.timeScale = 1;
                    PlayerPrefs.SetInt("LOCKLV" + levelPlay, 0);
                    PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") - int.Parse(coinsNeed));
                    PlayerPrefs.Save();
                    OnValueUpdat();

                    ChooseModOpenList();
                    StartCoroutine(Loadlevel("Level" + levelPlay, int.Parse(coinsNeed)));


                }
                else
                {
                    showNotInoughMoney.SetActive(true);
                }


            }



        }


    }

    /// <summary>
    /// Coin-spend animation before loading a bought level. It runs 20 steps of 0.02 s each.
    /// WaitForSeconds uses scaled time, which is why callers set timeScale to 1 before starting it.
    /// </summary>
    public IEnumerator Loadlevel(string lv, int coins)
    {
        HideVideoIcon();
        coinsAdd.gameObject.SetActive(true);

        Vector3 oripos = coinsAdd.transform.position;
        coinsAdd.text = "-" + coins.ToString();
        // The balance text shrinks by 0.02 per axis for 10 steps, then grows back by the same
        // amount, ending at its start scale. The "-price" label moves down 5 units per step (100
        // in total) and is then put back at its saved position.
        for (int i = 0; i < 20; i++)
        {
            if (i < 10)
            {
                coinsTxt.transform.localScale -= new Vector3(0.02f, 0.02f, 0.02f);
            }
            else
            {
                coinsTxt.transform.localScale += new Vector3(0.02f, 0.02f, 0.02f);
            }
            coinsAdd.transform.Translate(0, -5f, 0);
            yield return new WaitForSeconds(0.02f);
        }
        coinsAdd.transform.position = oripos;
        coinsAdd.gameObject.SetActive(false);
        OnValueUpdat();
        Debug.Log(lv);


        if (isStoryChoose)
        {
            if (lv == "StoryLv19")
            {
                lv = "StoryLv1";
            }
            else if (lv == "StoryLv1")
            {
                lv = "StoryLv19";
            }
        }



        // Marks the next level as a practice run. Start resets this flag to 0 when the menu loads
        // again.
        PlayerPrefs.SetInt("PRACTICE", 1);

        SceneManager.LoadScene(lv);



    }

    /// <summary>
    /// true pauses the game (timeScale 0) and false resumes at normal speed (1).
    /// </summary>
    public void TimeStop(bool isTimeStop)
    {
        int i;
        if (isTimeStop)
            i = 0;
        else
            i = 1;

        Time.timeScale = i;
    }

    public void AddCoinADS()
    {
    }

    /// <summary>
    /// Coin reward animation. The coins are added to PlayerPrefs immediately without Save, and the
    /// label updates only after the 20-step animation.
    /// </summary>
    public IEnumerator DelayAdd(int coins, bool isbuy)
    {

        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + coins);
        for (int i = 0; i < 20; i++)
        {
            if (i < 10)
            {
                // z is left unchanged here, unlike the spend animation. The "+coins" label moves
                // right 100 units in total and is not moved back.
                coinsTxt.transform.localScale -= new Vector3(0.02f, 0.02f, 0f);
            }
            else
            {
                coinsTxt.transform.localScale += new Vector3(0.02f, 0.02f, 0f);
            }
            coinsAdd.transform.Translate(5f, 0, 0);
            yield return new WaitForSeconds(0.01f);
        }
        OnValueUpdat();



        // Purchased coins end here. Reward coins instead hide the ad button, wait 3 s and call
        // CheckAds.
        if (isbuy)
        {
            yield break;
        }
        else
        {
            btnADS.SetActive(false);
            yield return new WaitForSeconds(3f);
            CheckAds();
        }


    }

    public void CheckAds()
    {
    }


    /// <summary>
    /// Re-reads shop from the Purchaser hierarchy on every call and activates its third child. Then
    /// set 1 shows sub-panel 0 and set 2 shows sub-panel 1; any other value leaves both sub-panels
    /// as they were.
    /// </summary>
    public void ShopSetting(int set)
    {
        shop = Purchaser.instance.gameObject.transform.GetChild(0).GetChild(0).gameObject;
        shop.transform.GetChild(2).gameObject.SetActive(true);
        if (set == 1)
        {

            shop.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            shop.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);

        }

        if (set == 2)
        {

            shop.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            shop.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);

        }




    }

    /// <summary>
    /// Records remove-ads locally and asks the ad component to re-evaluate. RestorePurchases below
    /// does exactly the same.
    /// </summary>
    public void BuyRemoveADS()
    {
        PlayerPrefs.SetInt("REMOVEADS", 1);
        PlayerPrefs.Save();

        AdmodADS.instance.CheckADS();
        CheckShowBtnADS();

    }

    public void CheckShowBtnADS()
    {
    }


    public void RestorePurchases()
    {

        PlayerPrefs.SetInt("REMOVEADS", 1);
        PlayerPrefs.Save();

        AdmodADS.instance.CheckADS();
        CheckShowBtnADS();
    }

    public void OnShare()
    {
        MainMenuShare.instance.OnClickShare();
    }


     public void RestoreShop()
    {
        Purchaser.instance.RestorePurchases();
    }


    /// <summary>
    /// Shows a full-screen ad and hides the video icon while the shop is open. isShowIcon lets
    /// Update bring the icon back once the shop root is closed.
    /// </summary>
    public void OpenShop()
    {
        Adunion4Unity.Instance.ShowFullScreenAd("10");
        HideVideoIcon();
        isShowIcon = true;
        Purchaser.instance.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Purchaser.instance.OnValueUpdat();
        Purchaser.instance.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
    }

    public void ChangeBtn()
    {
    }


    public void ChangeBtnTest()
    {
    }





    public void ShowLeaderBoad()
    {

        AdmodADS.instance.GetComponent<LeaderboardController>().showLeaderBoardsUI();
    }

    /// <summary>
    /// Makes the domino mode button usable and white, hides its third child and shows the key
    /// button. Start calls this once story mode has been entered.
    /// </summary>
    void SetUnLockmodAndKey()
    {
        btnKey.SetActive(true);
        btnDominoMod.GetComponent<Button>().interactable = true;
        btnDominoMod.GetComponent<Image>().color = Color.white;
        btnDominoMod.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        btnDominoMod.transform.GetChild(2).gameObject.SetActive(false);
    }



    void ShowVideoIcon()
    {
        Debug.Log("+++show video icon");
        // The position and size arguments place the icon vertically centred on the screen.
        Adunion4Unity.Instance.ShowVideoIcon("p20", "20", width: 65, height: 336, marginTop: 127, isCenterV: true);
    }

    void HideVideoIcon()
    {
        Debug.Log("+++hide video icon");
        Adunion4Unity.Instance.HiddenVideoIcon();
    }

    /// <summary>
    /// Reward callback for the video: adds 5 to the COIN balance, saves and refreshes the display.
    /// </summary>
    void WatchVideoSuccess()
    {
        Adunion4Unity.Instance.ShowToast("Add 5 Keys");
        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + 5);
        PlayerPrefs.Save();
        OnValueUpdat();
    }

    /// <summary>
    /// Set only by OpenShop and cleared by Update once the shop root is inactive, so the icon is
    /// re-shown once per shop visit.
    /// </summary>
    Boolean isShowIcon = false;

    void Update()
    {
        // Polled every frame. A tap in the icon area starts the rewarded video and registers
        // WatchVideoSuccess as its completion callback.
        if (Adunion4Unity.Instance.CheckInVideoIconArea())
        {
            Adunion4Unity.Instance.ShowVideoAd("20");
            AdVedioCallBack.Instance.SetCallback(new System.Action(WatchVideoSuccess));
        }
        // Touches Purchaser.instance every frame, so the Purchaser object must exist whenever this
        // menu is active.
        if (!Purchaser.instance.gameObject.transform.GetChild(0).gameObject.activeInHierarchy && isShowIcon) {
            isShowIcon = false;
            ShowVideoIcon();
        }

    }
}

/*
 * Reads the saved game mode and practice flag, parses the level number from the active scene's
 * name and picks a script number for that level. OnPlay then hands control to the scene's level
 * controller. Awake registers the static instance before any Start runs, so the level managers'
 * Start and Delay code can read ValueLevel, script and AdModStyle. OnPlay dispatches by mode:
 * story levels call a Story object or a troll manager with a fixed script, troll levels pass the
 * random script to ManagerTroll1–11, and domino levels go to DominoLevelManager. Unlisted level
 * numbers do nothing.
 */
using System;
using UnityEngine;

public class Managerlv : MonoBehaviour
{
    /// <summary>
    /// The variant a troll level plays. It is public, so levels with no case in Awake keep whatever
    /// value it already holds.
    /// </summary>
    public int script;
    public static Managerlv instance;
    public bool isTroll;
    public int ValueLevel;
    public Mod AdModStyle;
    public bool isPractice;
    private void Awake()
    {
        instance = this;
        // Stored values 1, 2 and 3 select story, domino and troll. Any other value, including the
        // 0 returned when the key is missing, leaves AdModStyle as it was.
        var mod = PlayerPrefs.GetInt("MOD");
        switch (mod)
        {
            case 1:
                AdModStyle = Mod.story;
                break;
            case 2:
                AdModStyle = Mod.domino;
                break;
            case 3:
                AdModStyle = Mod.troll;
                break;
        }
        // Only a stored 1 turns practice on; a missing key reads as 0 and gives false.
        if (PlayerPrefs.GetInt("PRACTICE") == 1)
        {
            isPractice = true;
        }
        else
        {
            isPractice = false;
        }
        // The level number is the scene name after a fixed-length prefix: seven characters are
        // skipped for story and troll scenes and five for domino scenes. int.Parse throws if the
        // remainder is not a whole number, and a name shorter than the prefix makes Substring
        // throw, so scene names must follow this pattern.
        string numberLevel = Application.loadedLevelName;
        string numberOnly = string.Empty;

        switch (AdModStyle)
        {
            case Mod.story:
                numberOnly = numberLevel.Substring(7);
                break;
            case Mod.troll:
                numberOnly = numberLevel.Substring(7);
                break;
            case Mod.domino:
                // Domino scenes get a DominoLevelManager added when this object has none, so the
                // domino path in OnPlay has a manager present.
                if (!GetComponent<DominoLevelManager>())
                {
                    gameObject.AddComponent<DominoLevelManager>();
                }
                numberOnly = numberLevel.Substring(5);
                break;
        }
        ValueLevel = int.Parse(numberOnly);
        // UnityEngine.Random.Range with int arguments excludes the upper bound. Range(1, 5) gives
        // 1 to 4, Range(1, 6) gives 1 to 5, Range(1, 7) gives 1 to 6 and Range(1, 2) always gives
        // 1. For level 6 that matches the five cases ManagerTroll6.KichBan handles, and level 4
        // never picks script 6.
        switch (ValueLevel)
        {
            case 1:
                script = UnityEngine.Random.Range(1, 5);
                break;
            case 2:
                script = UnityEngine.Random.Range(1, 5);
                break;
            case 3:
                script = UnityEngine.Random.Range(1, 5);
                break;
            case 4:
                script = UnityEngine.Random.Range(1, 6);
                break;
            case 5:
                script = UnityEngine.Random.Range(1, 6);
                break;
            case 6:
                script = UnityEngine.Random.Range(1, 6);
                break;
            case 7:
                script = UnityEngine.Random.Range(1, 3);
                break;
            case 8:
                script = UnityEngine.Random.Range(1, 4);
                break;
            case 9:
                script = UnityEngine.Random.Range(1, 5);
                break;
            case 10:
                script = UnityEngine.Random.Range(1, 4);
                break;
            case 11:
                script = UnityEngine.Random.Range(1, 7);
                break;
            case 12:
                script = UnityEngine.Random.Range(1, 2);
                break;
            // Level 27 is fixed at 4 even though its story route calls ManagerTroll4.KichBan(1).
            // ManagerTroll4.Delay reads script, so the 4 selects the 35-degree ball turn and the
            // flipped, shifted sitting figure.
            case 27:
                script = 4;
                break;
        }
        // Writes the chosen script to the Unity console, showing the random pick for the current
        // run.
        Debug.Log(script);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Starts the level. It sets the Uimanager flag isStopDiethEffct first, then routes by mode and
    /// level number. Each target relies on its own instance having been registered in its Start.
    /// </summary>
    public void OnPlay()
    {
        Uimanager.instance.isStopDiethEffct = true;
        switch (AdModStyle)
        {
            // Story levels 1–19 and most levels from 31 on use per-level Story objects, with
            // Story14 reused for 33. Levels 20–30, 32, 34, 35, 40 and 41 reuse troll managers with
            // a fixed script, so each of these always plays the same variant.
            case Mod.story:
                switch (ValueLevel)
                {
                    case 1:
                        Story1.instance.KichBan();
                        break;
                    case 2:
                        Story2.instance.KichBan();
                        break;
                    case 3:
                        Story3.instance.KichBan();
                        break;
                    case 4:
                        Story4.instance.Play();
                        break;
                    case 5:
                        Story5.instance.Play();
                        break;
                    case 6:
                        Story6.instance.Play();
                        break;
                    case 7:
                        Story7.instance.Play();
                        break;
                    case 8:
                        Story8.instance.Play();
                        break;
                    case 9:
                        Story9.instance.Play();
                        break;
                    case 10:
                        Story10.instance.Play();
                        break;
                    case 11:
                        Story11.instance.Play();
                        break;
                    case 12:
                        Story12.instance.Play();
                        break;
                    case 13:
                        Story13.instance.Play();
                        break;
                    case 14:
                        Story14.instance.Play();
                        break;
                    case 15:
                        Story15.instance.Play();
                        break;
                    case 16:
                        Story16.instance.Play();
                        break;
                    case 17:
                        Story17.instance.Play();
                        break;
                    case 18:
                        Story18.instance.Play();
                        break;
                    case 19:
                        Story19.instance.Play();
                        break; 
                    case 20:
                        ManagerTroll8.instance.KichBan(5);
                        break;
                    case 21:
                        ManagerTroll2.instance.StartGame(1);
                        break;
                    case 22:
                        ManagerTroll11.instance.KichBan(4);
                        break;
                    case 23:
                        ManagerTroll1.instance.StartGame(1);
                        break;
                    case 24:
                        ManagerTroll8.instance.KichBan(4);
                        break;
                    case 25:
                        ManagerTroll9.instance.KichBan(1);
                        break;
                    case 26:
                        ManagerTroll3.instance.KichBan(1);
                        break;
                    case 27:
                        ManagerTroll4.instance.KichBan(1);
                        break;
                    case 28:
                        ManagerTroll5.instance.KichBan(1);
                        break;
                    case 29:
                        ManagerTroll6.instance.KichBan(1);
                        break;
                    case 30:
                        ManagerTroll10.instance.KichBan(1);
                        break;
                    case 31:
                        Story31.instance.Play();
                        break;
                    case 32:
                        ManagerTroll8.instance.KichBan(5);
                        break;
                    case 33:
                        Story14.instance.Play();
                        break;
                    case 34:
                        ManagerTroll4.instance.KichBan(6);
                        break;
                    case 35:
                        ManagerTroll4.instance.KichBan(6);
                        break;
                    case 36:
                        Story36.instance.Play();
                        break;
                    case 37:
                        Story37.instance.Play();
                        break;
                    case 38:
                        Story38.instance.Play();
                        break;
                    case 39:
                        Story39.instance.Play();
                        break;
                    case 40:
                        ManagerTroll6.instance.KichBan(1);
                        break;
                    case 41:
                        ManagerTroll6.instance.KichBan(3);
                        break;
                    case 42:
                        Story42.instance.KichBan();
                        break;
                    case 43:
                        Story43.instance.Play();
                        break;
                    case 44:
                        Story44.instance.Play();
                        break;
                    case 45:
                        Story45.instance.Play();
                        break;
                    case 46:
                        Story46.instance.Play();
                        break;
                    case 47:
                        Story47.instance.Play();
                        break;
                    case 48:
                        Story48.instance.Play();
                        break;
                    case 49:
                        Story49.instance.Play();
                        break;
                    case 50:
                        Story50.instance.Play();
                        break;
                    case 51:
                        Story51.instance.Play();
                        break;
                    // Levels 52 to 55 share one Story52 object and receive the level number as an
                    // argument.
                    case 52:
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 53:
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 54:
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 55:
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 56:
                        Story56.instance.Play();
                        break;
                    case 57:
                        Story57.instance.Play();
                        break;
                    case 58:
                        Story58.instance.Play();
                        break;
                    case 59:
                        Story59.instance.Play();
                        break;
                    case 60:
                        Story60.instance.Play();
                        break;
                }
                break;
            // Troll levels 1–11 each have their own manager and receive the random script chosen
            // in Awake. Levels 1 and 2 start through StartGame and the rest through KichBan.
            case Mod.troll:
                switch (ValueLevel)
                {
                    case 1:
                        ManagerTroll1.instance.StartGame(script);
                        break;
                    case 2:
                        ManagerTroll2.instance.StartGame(script);
                        break;
                    case 3:
                        ManagerTroll3.instance.KichBan(script);
                        break;
                    case 4:
                        ManagerTroll4.instance.KichBan(script);
                        break;
                    case 5:
                        ManagerTroll5.instance.KichBan(script);
                        break;
                    case 6:
                        ManagerTroll6.instance.KichBan(script);
                        break;
                    case 7:
                        ManagerTroll7.instance.KichBan(script);
                        break;
                    case 8:
                        ManagerTroll8.instance.KichBan(script);
                        break;
                    case 9:
                        ManagerTroll9.instance.KichBan(script);
                        break;
                    case 10:
                        ManagerTroll10.instance.KichBan(script);
                        break;
                    case 11:
                        ManagerTroll11.instance.KichBan(script);
                        break;
                }
                break;
            // Domino mode passes the raw level number to DominoLevelManager, with no script.
            case Mod.domino:
                DominoLevelManager.instance.LevelScript(ValueLevel);
                break;
        }
    }
}

/// <summary>
/// Values are story = 0, domino = 1 and troll = 2, which differ from the stored MOD numbers 1, 2
/// and 3 that Awake maps to them.
/// </summary>
public enum Mod
{
    story,
    domino,
    troll
}

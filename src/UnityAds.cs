using UnityEngine;

/// <summary>
/// Rewarded videos asked for from a level (watch to reach the next level) and from the gift
/// countdown (watch to get 5 keys). Lives on the kept ad object of the main menu.
/// </summary>
public class UnityAds : MonoBehaviour
{
    public static UnityAds instance;

    void Awake()
    {
        // The main menu's copy of the kept object is destroyed by AdmodADS; the first one stays.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void NextLevel()
    {
        Adunion4Unity.Instance.ShowVideoAd("20");
        AdVedioCallBack.Instance.SetCallback(new System.Action(() => Uimanager.instance.OnNext()));
    }

    public void ADSgetKey()
    {
        Adunion4Unity.Instance.ShowVideoAd("20");
        AdVedioCallBack.Instance.SetCallback(new System.Action(() => UImanagerMain.instance.StartCoroutine(UImanagerMain.instance.DelayAdd(5, false))));
    }
}

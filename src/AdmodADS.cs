/*
 * Keeps one ad controller alive across scenes. Awake keeps the first instance and destroys later
 * copies, then reads the REMOVEADS preference; once ads are removed, every show and request method
 * returns early. Update advances two timers. timeCheck gates interstitials against timeCount,
 * which LoadAPIID fills from downloaded settings along with the win, fall and back options.
 * timePlay feeds the stored total play time. The request and rating methods shown have empty
 * bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdmodADS : MonoBehaviour
{
	public string fullBaner;
	public string Baner;
	public static AdmodADS instance;

    public bool showbanerOnPlaying;
    public bool showFullClick;
    public bool showBackMain;
    public AdModStyle style;
    public int maxCountFall = 0;
    public int maxCountWin = 0;

    int countFall = 0;
    int countWin = 0;

	public float timeCheck;
	public float timeCount;

    public float timePlay;
	public bool isRemoveADS;

    void Awake()
	{
		
		Application.targetFrameRate = 50;
		if (instance == null) {

			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
        CheckADS();
    }

    public void CheckADS()
    {
        // A missing key is stored as 0: ads are removed only after a purchase or restore.
        if(!PlayerPrefs.HasKey("REMOVEADS"))
        { PlayerPrefs.SetInt("REMOVEADS", 0); PlayerPrefs.Save(); }
        // Any stored value other than 1 counts as ads still shown.
        isRemoveADS = PlayerPrefs.GetInt("REMOVEADS") == 1 ? true : false;

        if (isRemoveADS)
        {
            Adunion4Unity.Instance.SetAdFree();
        }
    }
    // Use this for initialization
    void Start()
    {

        Request();

        // RATING doubles as the first-launch marker, so TIME_PLAYED is reset only while RATING is
        // absent.
        if (!PlayerPrefs.HasKey("RATING"))
        {
            PlayerPrefs.SetInt("RATING", 0);
            PlayerPrefs.SetFloat("TIME_PLAYED", 0);
        }

        // timePlay counts this session only: OnApplicationQuit and Uimanager add it to TIME_PLAYED.
        timePlay = 0;
    }
    public void Request()
    {
        if (isRemoveADS)
            return;

        RequestInterstitial();
        RequestBanner();

    }

    // Update is called once per frame
    void Update()
    {

        timeCheck += Time.deltaTime;
        timePlay += Time.deltaTime;
    }
    
    public void ShowADFull(AdModStyle stl)
    {
        if (isRemoveADS)
            return;

        // This throttles interstitials. With timeCount 30, a call when timeCheck is 31 resets it
        // to 0 and shows one, and calls within the next 30 seconds do nothing. With timeCount left
        // at 0, every call passes.
        if (timeCheck >= timeCount)
        {
            timeCheck = 0;
            ShowFullBaner();
        }
    }

    public void ShowBaner()
    {
        if (isRemoveADS)
            return;
    }
    public void Hidebaner()
    {
        if (isRemoveADS)
            return;
        

    }

    
    public void ShowFullBaner()
    {
        if (isRemoveADS)
            return;

        RequestInterstitial();

    }
    void RequestInterstitial()
    {
    }
    public void RequestBanner()
    {
    }

    public void ShowRating()
    {
    }
    public void RatingClick()
    {
    }

    private void OnApplicationQuit()
    {
        PlayerPrefs.SetFloat("TIME_PLAYED", PlayerPrefs.GetFloat("TIME_PLAYED") + timePlay);
    }
}

public enum AdModStyle
{
}

/*
 * Exposes a static instance, assigned in Start rather than Awake, for share, rating, gift and
 * event-logging calls. Every method body here is empty, so these calls have no effect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuShare : MonoBehaviour
{
	public static MainMenuShare instance;


	private void Awake()
	{
	
	}

	private void Start()
	{
		instance = this;
	}

	private void OnEnable()
	{
	}

    public void OnClickShare()
    {
    }

    void OnInitComplete()
    {
    }

    public void Ratting()
    {
    }

    #region Call USER Ivent Tracking
    public void LockIvent(string conten, int value, float time)
    {
    }

    public void LockIventPuchase(float value)
    {
    }

   
    #endregion

    public void GetGift()
    {
    }

    public void LockPuchaseShow(float value)
    {
    }
    public void LogADS()
    {
    }
}

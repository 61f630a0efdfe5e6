/*
 * Wraps Unity's Social API for a story leaderboard and a domino leaderboard. Every Awake
 * overwrites the static Instance, so the component that woke most recently is the one callers
 * reach.
 */
using UnityEngine;
using System.Collections;


public class LeaderboardController : MonoBehaviour
{
   
    
    // Singleton instance
    private static LeaderboardController instance = null;

    // Game leaderboard identifier
    const string LEADERBOARD_STORY = "STR_BEST";
    const string LEADERBOARD_DOMINO = "DM_BEST";


    // Public accessor for singleton object instance
    public static LeaderboardController Instance
	{
		get { return instance;  }
	}

	// On awake method to load instance
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
    {
       
	}
    /// <summary>
    /// Passes true to the callback when the request completes without an error and false otherwise.
    /// The result arrives asynchronously, so this must be started as a coroutine.
    /// </summary>
    IEnumerator checkInternetConnection(System.Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            action(false);
        }

        else
        {
            action(true);
        }
    }

    public void showLeaderBoardsUI()
    {
        Social.ShowLeaderboardUI();
    }

    public void SubmitStory(int level)
    {
        // Whether the report succeeded is only logged and is not returned to the caller.
        Social.ReportScore(level, LEADERBOARD_STORY, success => Debug.Log("Story best combo reported: " + success));
    }

    public void SubmitDomino(int score)
    {
        Social.ReportScore(score, LEADERBOARD_DOMINO, success => Debug.Log("Domino best combo reported: " + success));
    }

   

}

// Stand-in for the Adunion4Unity ad SDK (a plug-in that cannot be had here). It shows no ads: it
// records what the game asked for, reports a tap on the video icon once the host taps it, and runs
// the rewarded-video callback only when the host has played the video to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Adunion4Unity
{
    public static readonly Adunion4Unity Instance = new Adunion4Unity();

    public bool adFree;
    public bool videoIconShown;
    public string videoPlaying;
    public string lastToast;
    public readonly List<string> fullScreenAdsShown = new List<string>();
    bool iconTapped;

    public void SetAdFree() => adFree = true;

    public void CloseWindow() { }

    public void ShowFullScreenAd(string id)
    {
        if (!adFree) fullScreenAdsShown.Add(id);
    }

    public void ShowVideoIcon(string placement, string id, int width, int height, int marginTop, bool isCenterV) => videoIconShown = true;

    public void HiddenVideoIcon() => videoIconShown = false;

    public void ShowToast(string text)
    {
        lastToast = text;
        Debug.Log("Toast: " + text);
    }

    /// <summary>True once after the player has tapped the shown icon.</summary>
    public bool CheckInVideoIconArea()
    {
        bool tapped = iconTapped;
        iconTapped = false;
        return tapped;
    }

    public void ShowVideoAd(string id) => videoPlaying = id;

    /// <summary>For the host: the player taps the video icon.</summary>
    public void TapVideoIcon() => iconTapped = videoIconShown;

    /// <summary>For the host: the playing video reaches its end, and the game's callback runs.</summary>
    public void FinishVideo()
    {
        if (videoPlaying == null) return;
        videoPlaying = null;
        AdVedioCallBack.Instance.Finished();
    }

    /// <summary>For the host: a fresh start of the SDK.</summary>
    public void Reset()
    {
        adFree = videoIconShown = iconTapped = false;
        videoPlaying = lastToast = null;
        fullScreenAdsShown.Clear();
        AdVedioCallBack.Instance.SetCallback(null);
    }
}

public class AdVedioCallBack
{
    public static readonly AdVedioCallBack Instance = new AdVedioCallBack();
    Action callback;

    public void SetCallback(Action action) => callback = action;

    internal void Finished()
    {
        var run = callback;
        callback = null;
        run?.Invoke();
    }
}

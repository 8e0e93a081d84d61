// Stand-in for the ad SDK's manager: no video can be shown here, so each one is reported watched.
using System;
using UnityEngine;

public class ADManager : MonoBehaviour
{
    public static ADManager _instance;

    private void Awake()
    {
        _instance = this;
    }

    public void showVideo(Action success, Action fail)
    {
        print("ADManager stand-in: video watched");
        success?.Invoke();
    }
}

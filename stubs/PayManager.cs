// Stand-in for the store's pay manager of the game's billing SDK. There is no store here: a purchase
// answers unpaid, unless a test's own call has switched it to answer paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PayManager : MonoBehaviour
{
    public static PayManager _instance;
    /// <summary>
    /// The shared remove-ads button, set in the inspector.
    /// </summary>
    public GameObject adbtn;
    /// <summary>
    /// The remove-ads objects that registered, hidden once the purchase succeeds.
    /// </summary>
    public Dictionary<GameObject, int> noad_bind_object = new Dictionary<GameObject, int>();
    /// <summary>
    /// Set only by the tests, to have the store answer paid.
    /// </summary>
    internal static bool paidForTest;

    private void Awake()
    {
        _instance = this;
    }

    public void showRemoveAdBt()
    {
        adbtn.SetActive(true);
    }

    public void noadSuccess()
    {
        adbtn.SetActive(false);
        foreach (var go in noad_bind_object.Keys)
        {
            go.SetActive(false);
        }
    }

    public void pay(int id, float price, string desc, Action success, Action fail)
    {
        print("PayManager stand-in: " + desc + " " + price + (paidForTest ? " paid" : " not paid"));
        if (paidForTest)
        {
            success?.Invoke();
        }
        else
        {
            fail?.Invoke();
        }
    }
}

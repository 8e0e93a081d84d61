/*
 * Shows PayManager's remove-ads button while this object is enabled unless pay_noad is stored as
 * 1, and hides that button on disable. If PayManager has no instance yet, the check is retried
 * once 0.01 seconds later.
 */
using UnityEngine;

public class BindPayBtnActive : MonoBehaviour
{
    private void OnEnable()
    {
        if(PayManager._instance)
        {
            int hasnoad = PlayerPrefs.GetInt("pay_noad");
            if(hasnoad==1)
            {
                return;
            }
            PayManager._instance.showRemoveAdBt();
        }
        else
        {
            Invoke("iv", 0.01f);
        }
    }

    void iv()
    {
        int hasnoad = PlayerPrefs.GetInt("pay_noad");
        if (hasnoad == 1)
        {
            return;
        }
        PayManager._instance.showRemoveAdBt();
    }

    private void OnDisable()
    {
        if (PayManager._instance)
        {
            PayManager._instance.adbtn.SetActive(false);
        }
    }

}

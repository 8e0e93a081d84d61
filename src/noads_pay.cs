/*
 * Hides this button once pay_noad is stored as 1 and registers it with PayManager; Pay buys the
 * item for 2.99 and, on success, stores the flag and calls noadSuccess.
 */
using UnityEngine;
using UnityEngine.UI;

public class noads_pay : MonoBehaviour
{
    static System.Action pa1;
    // Start is called before the first frame update
    void Start()
    {
        int hasnoad = PlayerPrefs.GetInt("pay_noad");
        if (hasnoad == 1)
        {
            gameObject.active = false;
        }
        print("==haspaynoad==" + hasnoad);
        PayManager._instance.noad_bind_object.Add(gameObject, 1);
    }

    public void Pay()
    {
        PayManager._instance.pay(0, 2.99f, "Remove advertising", () => {
            PlayerPrefs.SetInt("pay_noad", 1);
            PayManager._instance.noadSuccess();
        }, null);
    }
}

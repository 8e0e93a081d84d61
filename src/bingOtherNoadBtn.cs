using UnityEngine;

/// <summary>
/// Hides itself after a purchase and registers with the pay manager so it can be hidden later.
/// </summary>
public class bingOtherNoadBtn : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        int hasnoad = PlayerPrefs.GetInt("pay_noad");
        if (hasnoad == 1)
        {
            gameObject.active = false;
        }
        print("==haspaynoad=="+hasnoad);

        // Dictionary Add, so a second Start for the same object would throw on the duplicate key.
        PayManager._instance.noad_bind_object.Add(gameObject, 1);
    }



}

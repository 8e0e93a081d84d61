/*
 * Keeps this object shown only for device language 1 and shows loading the first time that
 * happens; hasshow is static, so later instances leave loading alone.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class guoneishow : MonoBehaviour
{
    private static bool hasshow;

    // Start is called before the first frame update
    void Start()
    {
        if(LanguageManager.getLanguageType()==1)
        {
            gameObject.SetActive(true);
            if (loading != null && hasshow==false)
            {
                hasshow = true;
                loading.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(false);
            if (loading != null)
            {
                loading.SetActive(false);
            }
        }
    }
}

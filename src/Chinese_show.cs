/*
 * Shows or hides this object by device language each time it starts or is enabled: chinese_show
 * objects stay active only for language 1, english_show objects for every other language.
 */
using UnityEngine;

public class Chinese_show : MonoBehaviour
{
    public enum showType
    {
        chinese_show,
        english_show
    }

    /// <summary>
    /// Chosen in the Inspector; picks which side of the language check keeps the object active.
    /// </summary>
    public showType chinaShow;

    void Start()
    {
        showorhide();
    }

    void OnEnable()
    {
        showorhide();
    }

    public void showorhide()
    {
        if (chinaShow == showType.chinese_show)
        {
            if (LanguageManager.getLanguageType() == 1)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        if (chinaShow == showType.english_show)
        {
            if (LanguageManager.getLanguageType() == 1)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
    }
}

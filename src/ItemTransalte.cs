/*
 * Replaces this object's text, font and picture with the Inspector values when the device language
 * and the manager's isChinese flag disagree. Text gets transstr and the manager's font if one is
 * set; Image gets trancsprite and RawImage its texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTransalte : MonoBehaviour
{
    public string transstr;
    public Sprite trancsprite;
    // Start is called before the first frame update
    void Start()
    {
        // Together these two checks leave only the cases where device language 1 and isChinese do
        // not match.
        if(LanguageManager.getLanguageType()!=1 && !LanguageManager._instance.isChinese)
        {
            return;
        }

        if (LanguageManager.getLanguageType() == 1 && LanguageManager._instance.isChinese)
        {
            return;
        }

        if (gameObject.GetComponent<Text>() )
        {
            var text = gameObject.GetComponent<Text>();
            if(text.font!=LanguageManager._instance.font && LanguageManager._instance.font)
            {
                text.font = LanguageManager._instance.font;
            }
            gameObject.GetComponent<Text>().text = transstr;
        }
        if (gameObject.GetComponent<Image>() && trancsprite != null)
        {
            gameObject.GetComponent<Image>().sprite = trancsprite;
        }
        if (gameObject.GetComponent<RawImage>() && trancsprite != null)
        {
            gameObject.GetComponent<RawImage>().texture = trancsprite.texture;
        }
    }
}

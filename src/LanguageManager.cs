/*
 * Keeps one persistent instance that reads the device language from the Android activity, loads
 * replacement sprites from Resources, and rewrites texts, images and button sprites under a given
 * object. getLanguageType maps the device value to a game number, getLanguageText looks strings up
 * in LanguageConfig.languageArray, and changeTextPart applies both across a hierarchy. The static
 * helpers read _instance, so Awake must have run first.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
    public static LanguageManager _instance;
    public int languagType = 1;
    /// <summary>
    /// Column of languageArray holding the authored text to search for: 2 by default, 1 once
    /// isChinese is on. Being static, it keeps that value for the rest of the run.
    /// </summary>
    private static int changeType = 2;
    public bool isChinese;
    public Font font;
    public bool printTextArrr;
    [HideInInspector]
    public Sprite[] spriteArr;
    public Hashtable ht;
    /// <summary>
    /// A second manager destroys its own object and stops, so the first one and its loaded tables
    /// stay the only instance.
    /// </summary>
    private void Awake()
    {
        if(_instance==null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
        print("====Awake===000=");
        if(isChinese)
        {
            changeType = 1;
        }
        ht = new Hashtable();
        // The number returned by the activity's getLanguageType method is stored raw;
        // getLanguageType below maps it.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                languagType = obj_Activity.Call<int>("getLanguageType");
            }
        }
    
        var folders = new string[] { "chinese/Textures", "chinese/Textures/LevelIcon", "chinese/UI 2.0", "chinese/UI 2.0/2.0" };
        for (int j = 0; j < folders.Length; j++)
        {
            // ht keeps every folder, with the first sprite of each name winning.
            UnityEngine.Object[] sprites = Resources.LoadAll(folders[j], typeof(Sprite));
            // Rebuilt for every folder, so inside the loop it only ever holds the current folder's
            // sprites.
            spriteArr = new Sprite[sprites.Length];
            for (int i = 0; i < sprites.Length; i++)
            {
                spriteArr[i] = (Sprite)sprites[i];
                string str = spriteArr[i].name;
                if (!ht.ContainsKey(str))
                {
                    ht.Add(str, spriteArr[i]);
                }
            }
        }
        // spriteArr ends holding what ht holds, so the image swap finds all four folders' pictures.
        spriteArr = new Sprite[ht.Count];
        ht.Values.CopyTo(spriteArr, 0);
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 语言  中文1  英语2  葡萄牙3  西班牙4  俄罗斯5  法语6  德语7  韩国语8  印度尼西亚9
    /// </summary>
    public static int getLanguageType()
    {
        // Example: device value 0 gives 2, 10 gives 4, 13 gives 7; any unlisted value, such as 4,
        // falls through to 2.
        if (_instance.languagType == 1)
        {
            return 1;
        }
        else if (_instance.languagType == 0)
        {
            return 2;
        }
        else if (_instance.languagType == 2)
        {
            return 3;
        }
        else if (_instance.languagType == 10)
        {
            return 4;
        }
        else if (_instance.languagType == 9)
        {
            return 5;
        }
        else if (_instance.languagType == 3)
        {
            return 6;
        }
        else if (_instance.languagType == 13)
        {
            return 7;
        }
        else if (_instance.languagType == 8)
        {
            return 8;
        }
        return 2;
    }
    public static string getLanguageText(string str)
    {
        // Returned unchanged when no row matches, so untranslated text stays as it was.
        string returnStr = str;
        var langType = getLanguageType();
        // Rows are scanned in order and the first whose changeType column equals str wins; later
        // duplicate rows are never reached.
        for (int i = 0; i < LanguageConfig.languageArray.GetLength(0); i++)
        {
            if (str.Equals(LanguageConfig.languageArray[i, changeType]) )
            {
                if(changeType==2)
                {
                    // With changeType 2 only language 1 reads another column; the rest get column
                    // 2, the text just matched.
                    if(langType==1)
                    {
                        returnStr = LanguageConfig.languageArray[i, langType];
                    }
                    else
                    {
                        returnStr = LanguageConfig.languageArray[i, 2];
                    }
                }
                else
                {
                    // Example: a match on row 5 with language 3 and a six-entry arlarr returns
                    // arlarr[5]; a match on row 7 falls back to the table.
                    if(langType==3 && i < LanguageConfig.arlarr.Length)
                    {
                        returnStr = LanguageConfig.arlarr[i];
                    }
                    else
                    {
                        // The table has columns for Chinese and English only; the other languages
                        // get the English one.
                        returnStr = LanguageConfig.languageArray[i, Math.Min(langType, 2)];
                    }
                    
                }

                break;
            }
        }
        return returnStr;
    }

    public void changeText()
    {
        var canvas = GameObject.Find("Canvas");
        FileManager.addRootText(canvas);
        changeTextPart(canvas);
    }
    public void changeTextPart(GameObject gopart)
    {
        // Collects the authored text for the table before anything is changed.
        FileManager.partText(gopart);
        // authoredType is the game language number of the authored text; nothing is changed when
        // the device matches it.
        int authoredType = 1;
        // Example: isChinese off gives changeType 2 and authoredType 2, and a device value 0 maps
        // to 2, so nothing changes.
        if(changeType==2)
        {
            authoredType = 2;
        }

        print(getLanguageType()+"+"+ authoredType);

        if (getLanguageType()== authoredType)
        {
            return;
        }

        // The true argument includes inactive children, so hidden panels are changed as well.
        Transform[] ts = gopart.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < ts.Length; i++)
        {
            if (ts[i].GetComponent<Text>())
            {
                Text text = ts[i].GetComponent<Text>();
                text.font = font;
                text.text = getLanguageText(text.text);
            }
            else if (ts[i].GetComponent<Image>())
            {
                Image image = ts[i].GetComponent<Image>();
                changeEnglishImage(image);
            }
            else if (ts[i].GetComponent<Button>() && ts[i].GetComponent<Button>().transition == Selectable.Transition.SpriteSwap)
            {
                // SpriteState is a struct, so the edited copy only takes effect when assigned back
                // to the button.
                var st = ts[i].GetComponent<Button>().spriteState;
                if (st.highlightedSprite != null)
                {
                    // Keys join the sprite name with its texture rect width and height; a state
                    // with no match keeps its sprite.
                    var key = st.highlightedSprite.name + "_" + st.highlightedSprite.textureRect.width + "_" + st.highlightedSprite.textureRect.height;
                    if (ht.Contains(key))
                    {
                        st.highlightedSprite = (Sprite)ht[key];
                    }

                }

                if (st.pressedSprite != null)
                {
                    var key = st.pressedSprite.name + "_" + st.pressedSprite.textureRect.width + "_" + st.pressedSprite.textureRect.height;
                    if (ht.Contains(key))
                    {
                        st.pressedSprite = (Sprite)ht[key];
                    }

                }

                if (st.disabledSprite != null)
                {
                    var key = st.disabledSprite.name + "_" + st.disabledSprite.textureRect.width + "_" + st.disabledSprite.textureRect.height;
                    if (ht.Contains(key))
                    {
                        st.disabledSprite = (Sprite)ht[key];
                    }
                }
                ts[i].GetComponent<Button>().spriteState = st;
            }
        }


    }

    /// <summary>
    /// Swaps to the first loaded sprite with the same name; an image without a sprite returns at
    /// once, and an unmatched name keeps its sprite.
    /// </summary>
    public void changeEnglishImage(Image img)
    {
        if (img.sprite == null && img!=null)
            return;
        for (int i = 0; i < spriteArr.Length; i++)
        {
            // Matches by sprite name only; spriteArr holds one sprite of each name.
            if (spriteArr[i]!=null && spriteArr[i].name.Equals(img.sprite.name))
            {
                img.sprite = spriteArr[i];
                break;
            }
        }
    }
}

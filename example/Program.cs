// The program's start: it does Unity's part for one scene. It makes the scene's objects with their
// inspector values, managers first, plays the scene on the stand-in and prints it, then takes one
// tap a line from standard input: the name of a button, whose handler it calls as Unity's event
// system would.
// Arguments: the raw Android language value the device answers (0 when none is given), and
// "print" to set LanguageManager.printTextArrr.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// An inactive object, so that its components' fields are set before it is activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent == null)
        {
            roots.Add(go);
        }
        else
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    /// <summary>
    /// An object with one component that needs no inspector value, activated at once.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var go = Make(name, parent);
        var c = go.AddComponent<T>();
        go.SetActive(true);
        return c;
    }

    static Text MakeText(string name, string text, GameObject parent)
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static void Main(string[] args)
    {
        Host.deviceLanguage = args.Length > 0 ? int.Parse(args[0]) : 0;

        var managerObject = Make("LanguageManager");
        var manager = managerObject.AddComponent<LanguageManager>();
        // Translated texts get this font. So PrintScene shows " font=ChineseFont" only on texts
        // that a script changed.
        manager.font = new Font { name = "ChineseFont" };
        // When this is on, the last translation test sees changeText write each new screen text,
        // once, to E:/languageconfig.txt under the working directory.
        manager.printTextArrr = args.Length > 1 && args[1] == "print";
        managerObject.SetActive(true);

        var payObject = Make("PayManager");
        // The shared remove-ads button is a child of PayManager and starts inactive. The stub's
        // showRemoveAdBt is what turns it on.
        var adbtn = Make("RemoveAdsShared", payObject);
        payObject.AddComponent<PayManager>().adbtn = adbtn;
        payObject.SetActive(true);
        // These stubs set their static instance in Awake, and Add runs Awake at once. So the
        // instances exist before any tap reaches them.
        Add<ADManager>("ADManager");
        Add<DXAdTool>("DXAdTool");

        var tipsObject = Make("Tips");
        var tips = tipsObject.AddComponent<Tips>();
        tips.tips = Make("Tip", tipsObject);
        tips.text1 = MakeText("Text1", "", tips.tips);
        tips.text2 = MakeText("Text2", "", tips.tips);
        tips.diaGameObject = Make("VideoDialog", tipsObject);
        var desc = MakeText("Desc", "", tips.diaGameObject);
        // textDesc is not public, so reflection stands in for the inspector. If the field were
        // renamed, GetField would give null and SetValue would throw.
        typeof(Tips).GetField("textDesc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tips, desc);
        Make("Yes", tips.diaGameObject).SetActive(true);
        Make("No", tips.diaGameObject).SetActive(true);
        // Tip and VideoDialog stay inactive here, because their own activeSelf is false. In the
        // tests, ShowTips and setVideoDia are what bring them up.
        tipsObject.SetActive(true);

        var canvas = Make("Canvas");
        MakeText("Title", "PAUSE", canvas);
        MakeText("PlayerLabel", "Player", canvas);
        MakeText("Note", "Tap a button", canvas);
        MakeText("Score", "100", canvas);
        var icon = Make("Icon", canvas);
        icon.AddComponent<Image>().sprite = new Sprite("icon", 100, 40);
        icon.SetActive(true);
        var playButton = Make("PlayButton", canvas);
        var button = playButton.AddComponent<Button>();
        button.transition = Selectable.Transition.SpriteSwap;
        button.spriteState = new SpriteState { highlightedSprite = new Sprite("btn_play", 120, 60), pressedSprite = new Sprite("btn_play", 120, 60) };
        playButton.SetActive(true);

        var chineseOnly = Make("ChineseOnly", canvas);
        chineseOnly.AddComponent<Chinese_show>().chinaShow = Chinese_show.showType.chinese_show;
        chineseOnly.SetActive(true);
        var englishOnly = Make("EnglishOnly", canvas);
        englishOnly.AddComponent<Chinese_show>().chinaShow = Chinese_show.showType.english_show;
        englishOnly.SetActive(true);
        var guonei = Make("Guonei", canvas);
        // Loading is made inactive. The per-language test expects guoneishow to turn it on only on
        // the first Chinese start.
        guonei.AddComponent<guoneishow>().loading = Make("Loading", canvas);
        guonei.SetActive(true);
        var item = MakeText("ItemLabel", "Start", canvas);
        item.gameObject.AddComponent<ItemTransalte>().transstr = "开始";

        var panel = Make("Panel", canvas);
        MakeText("City", "City", panel);
        // The component is added while the panel is inactive, so it wakes at the next line with
        // its children already in place.
        panel.AddComponent<TranslateObject>();
        panel.SetActive(true);
        var enablePanel = Make("EnablePanel", canvas);
        enablePanel.AddComponent<Text>().text = "War";
        MakeText("Insane", "Insane", enablePanel);
        enablePanel.AddComponent<TranslateObject_enable>();
        enablePanel.SetActive(true);

        // Both noads_pay and bingOtherNoadBtn register with the pay manager; the shop test counts
        // 2 entries. PayManager is already awake at this point.
        var noads = Add<noads_pay>("RemoveAds", canvas);
        Add<bingOtherNoadBtn>("OtherNoAds", canvas);
        Add<BindPayBtnActive>("Shop", canvas);
        var links = Add<yszcAndMoreGame>("Privacy", canvas);
        var moreLinks = Add<yszcAndMoreGame>("MoreGames", canvas);
        // Activating the canvas last wakes every script under it. Refresh goes through the
        // canvas's own components first, then its children in the order they were parented.
        canvas.SetActive(true);

        // Keys must match a typed line exactly after Trim, since the dictionary compares
        // ordinally. Two yszcAndMoreGame objects each serve one link.
        var taps = new Dictionary<string, Action>
        {
            { "RemoveAds", noads.Pay },
            { "Yes", tips.onClickBtnYes },
            { "No", tips.onClickBtnNo },
            { "Privacy", links.onClickYSZC },
            { "MoreGames", moreLinks.onClickMore },
        };

        // Frames are 10 ms, so 0.05 s plays 5 frames. Every pending Start runs in the first one.
        Host.Play(0.05f);
        manager.changeText();
        tips.ShowTips("Welcome");
        tips.setVideoDia("Watch a video for 100 gold?", () => Console.WriteLine("Reward: 100 gold"));
        // The tip test has the tip full size 0.11 s after ShowTips, so it is grown when the scene
        // is printed. It has the tip hidden 1.31 s after ShowTips, so with 0.5 s per tap the third
        // tap's print no longer shows it.
        Host.Play(0.2f);
        PrintScene();

        string line;
        // The loop ends when ReadLine gives null at end of input. Blank lines are skipped without
        // a message.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (taps.TryGetValue(line, out var tap))
            {
                Console.WriteLine("tap " + line);
                tap();
                Host.Play(0.5f);
                PrintScene();
            }
            else if (line.Length > 0)
            {
                Console.WriteLine("no button is named " + line);
            }
        }
    }

    /// <summary>
    /// Each object's path, whether it is active, its text and its picture's name and size.
    /// </summary>
    static void PrintScene()
    {
        Console.WriteLine("--- scene ---");
        foreach (var root in roots)
        {
            // Passing true includes inactive objects. The root comes first, then its children
            // depth-first.
            foreach (var t in root.transform.GetComponentsInChildren<Transform>(true))
            {
                var path = t.gameObject.name;
                for (var p = t.parent; p != null; p = p.parent)
                {
                    path = p.gameObject.name + "/" + path;
                }
                var line = path + (t.gameObject.activeInHierarchy ? " active" : " inactive");
                var text = t.GetComponent<Text>();
                // An Image's sprite is preferred. Failing that, a Button's highlighted sprite is
                // used, since the translation tests swap that picture.
                var picture = t.GetComponent<Image>()?.sprite ?? t.GetComponent<Button>()?.spriteState.highlightedSprite;
                if (text != null)
                {
                    // The font test goes through Object's bool conversion, so a null or destroyed
                    // font adds nothing.
                    line += " text=\"" + text.text + "\"" + (text.font ? " font=" + text.font.name : "");
                }
                if (picture != null)
                {
                    // For example, the icon prints as "Canvas/Icon active picture=icon 100x40".
                    line += " picture=" + picture.name + " " + picture.textureRect.width + "x" + picture.textureRect.height;
                }
                Console.WriteLine(line);
            }
        }
    }
}

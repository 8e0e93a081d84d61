using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TranslationTests : Scene
{
    /// <summary>
    /// Each row is a raw device value and the game number it must give. Raw 5 gives 2, the same as
    /// raw 0.
    /// </summary>
    [Theory]
    [InlineData(1, 1)]
    [InlineData(0, 2)]
    [InlineData(2, 3)]
    [InlineData(10, 4)]
    [InlineData(9, 5)]
    [InlineData(3, 6)]
    [InlineData(13, 7)]
    [InlineData(8, 8)]
    [InlineData(5, 2)]
    public void The_device_language_maps_to_the_game_number(int raw, int number)
    {
        Manager(raw);
        Assert.Equal(number, LanguageManager.getLanguageType());
    }

    [Fact]
    public void A_text_looks_up_its_counterpart_in_the_authored_column()
    {
        var manager = Manager(1);
        Assert.Equal("暂停", LanguageManager.getLanguageText("PAUSE"));
        // A text missing from the table comes back unchanged.
        Assert.Equal("Not in the table", LanguageManager.getLanguageText("Not in the table"));
        manager.languagType = 10;
        Assert.Equal("PAUSE", LanguageManager.getLanguageText("PAUSE"));

        // The first manager is destroyed and _instance is cleared by hand, as Dispose does, before
        // a Chinese-authored manager is built.
        Object.Destroy(manager.gameObject);
        LanguageManager._instance = null;
        // With isChinese set, 简单 must give "Easy Room" at raw 0 and also with languagType set to 2
        // or 10.
        manager = Manager(0, isChinese: true);
        Assert.Equal("Easy Room", LanguageManager.getLanguageText("简单"));
        foreach (var raw in new[] { 2, 10 })
        {
            manager.languagType = raw;
            Assert.Equal("Easy Room", LanguageManager.getLanguageText("简单"));
        }
    }

    Text text;
    Image icon, title;
    Button button;
    Sprite iconEnglish, titleEnglish;

    GameObject MakePanel<T>() where T : MonoBehaviour, new()
    {
        // The Resources pictures have widths of 30 and 40, unlike the scene's 10×10 sprites. So a
        // width shows which picture a slot holds.
        Png("chinese/Textures/icon.png", 30, 20);
        Png("chinese/UI 2.0/2.0/title.png", 40, 20);
        Png("chinese/UI 2.0/btn_120_60.png", 120, 60);
        var panel = Make("Panel");
        text = AddText("Label", "PAUSE", panel);
        icon = Add<Image>("Icon", panel);
        icon.sprite = iconEnglish = new Sprite("icon", 10, 10);
        title = Add<Image>("Title", panel);
        title.sprite = titleEnglish = new Sprite("title", 10, 10);
        button = Add<Button>("Play", panel);
        button.transition = Selectable.Transition.SpriteSwap;
        button.spriteState = new SpriteState { highlightedSprite = new Sprite("btn", 120, 60), pressedSprite = new Sprite("btn", 120, 60) };
        // The script is added while the panel is inactive. Each test builds the manager before
        // activating the panel.
        panel.AddComponent<T>();
        return panel;
    }

    [Fact]
    public void A_panel_gets_its_chinese_texts_font_and_pictures()
    {
        var panel = MakePanel<TranslateObject>();
        var manager = Manager(1);
        panel.SetActive(true);
        Host.Play(0.02f);
        Assert.Equal("暂停", text.text);
        Assert.Same(manager.font, text.font);
        Assert.Equal(30, icon.sprite.textureRect.width);
        Assert.Equal(40, title.sprite.textureRect.width);
        Assert.Equal("btn_120_60", button.spriteState.highlightedSprite.name);
        Assert.Equal("btn_120_60", button.spriteState.pressedSprite.name);
    }

    [Fact]
    public void Nothing_changes_when_the_device_has_the_authored_language()
    {
        var panel = MakePanel<TranslateObject>();
        Manager(0);
        panel.SetActive(true);
        Host.Play(0.02f);
        Assert.Equal("PAUSE", text.text);
        // The font stays null because nothing was assigned when no translation happens.
        Assert.Null(text.font);
        Assert.Same(iconEnglish, icon.sprite);
        Assert.Same(titleEnglish, title.sprite);
        Assert.Equal("btn", button.spriteState.highlightedSprite.name);
    }

    [Fact]
    public void A_panel_is_translated_each_time_it_is_shown_and_the_canvas_on_request()
    {
        var panel = MakePanel<TranslateObject_enable>();
        var manager = Manager(1);
        panel.AddComponent<Text>().text = "Player";
        panel.SetActive(true);
        // TranslateObject_enable works during activation itself, with no frame played. The panel's
        // own Text is included.
        Assert.Equal("玩家", panel.GetComponent<Text>().text);
        Assert.Equal("暂停", text.text);
        panel.SetActive(false);
        // The new text set while the panel is hidden is translated on reactivation, which shows
        // the work repeats on each activation.
        text.text = "VIP";
        panel.SetActive(true);
        Assert.Equal("会员", text.text);

        // The label is added after the manager's Starts, so only the explicit changeText call can
        // translate it.
        var canvas = new GameObject("Canvas");
        var label = AddText("Label", "City", canvas);
        manager.changeText();
        Assert.Equal("城市", label.text);
    }

    /// <summary>
    /// Each row gives raw, isChinese and whether the item changes. It changes for raw 1 with
    /// English authored and for raw 0 with Chinese authored.
    /// </summary>
    [Theory]
    [InlineData(1, false, true)]
    [InlineData(0, false, false)]
    [InlineData(0, true, true)]
    [InlineData(1, true, false)]
    public void An_item_takes_its_own_translation_when_the_languages_differ(int raw, bool isChinese, bool changes)
    {
        var manager = Manager(raw, isChinese);
        var sprite = new Sprite("start_cn", 10, 10);
        var label = Make("Label");
        var text = label.AddComponent<Text>();
        text.text = "Start";
        label.AddComponent<ItemTransalte>().transstr = "开始";
        var picture = Make("Picture");
        var image = picture.AddComponent<Image>();
        picture.AddComponent<ItemTransalte>().trancsprite = sprite;
        var rawObject = Make("Raw");
        var rawImage = rawObject.AddComponent<RawImage>();
        // The RawImage is expected to take the sprite's texture, while the Image takes the sprite
        // itself.
        rawObject.AddComponent<ItemTransalte>().trancsprite = sprite;
        label.SetActive(true);
        picture.SetActive(true);
        rawObject.SetActive(true);
        Host.Play(0.02f);
        Assert.Equal(changes ? "开始" : "Start", text.text);
        Assert.Equal(changes, text.font == manager.font);
        Assert.Equal(changes, image.sprite == sprite);
        Assert.Equal(changes, rawImage.texture == sprite.texture);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void Per_language_objects_follow_the_device_language(int raw, bool chinese)
    {
        Manager(raw);
        var cn = Make("ChineseOnly");
        cn.AddComponent<Chinese_show>().chinaShow = Chinese_show.showType.chinese_show;
        var en = Make("EnglishOnly");
        en.AddComponent<Chinese_show>().chinaShow = Chinese_show.showType.english_show;
        var guonei = Make("Guonei");
        var loading = Make("Loading");
        guonei.AddComponent<guoneishow>().loading = loading;
        // This second guoneishow is activated later to check that loading comes up only on the
        // first start. The static hasshow behind this is reset by Dispose.
        var again = Make("GuoneiAgain");
        var loadingAgain = Make("LoadingAgain");
        again.AddComponent<guoneishow>().loading = loadingAgain;
        cn.SetActive(true);
        en.SetActive(true);
        guonei.SetActive(true);
        Host.Play(0.02f);
        Assert.Equal(chinese, cn.activeSelf);
        Assert.Equal(!chinese, en.activeSelf);
        Assert.Equal(chinese, guonei.activeSelf);
        Assert.Equal(chinese, loading.activeSelf);

        // Reactivating the objects after their Start must bring the device-language rule back at
        // once, with no frame played.
        cn.SetActive(true);
        en.SetActive(true);
        Assert.Equal(chinese, cn.activeSelf);
        Assert.Equal(!chinese, en.activeSelf);
        again.SetActive(true);
        Host.Play(0.02f);
        Assert.Equal(chinese, again.activeSelf);
        Assert.False(loadingAgain.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Screen_text_is_collected_once_when_the_switch_is_on(bool printText)
    {
        Directory.CreateDirectory("E:");
        File.WriteAllText("E:/languageconfig.txt", "{\"1.0\",\"\",\"Old\"},\n");
        var manager = Manager(1, printText: printText);
        var canvas = new GameObject("Canvas");
        // "PAUSE" appears twice and "123" is a number. The expected file keeps PAUSE, Player and
        // Hello once each, in that order, and the "Old" line written beforehand is gone.
        foreach (var s in new[] { "PAUSE", "123", "Player", "PAUSE", "Hello" })
        {
            AddText("Label", s, canvas);
        }
        manager.changeText();
        if (printText)
        {
            Assert.Equal(new[] { "{\"1.0\",\"\",\"PAUSE\"},", "{\"1.0\",\"\",\"Player\"},", "{\"1.0\",\"\",\"Hello\"}," }, File.ReadAllLines("E:/languageconfig.txt"));
        }
        else
        {
            Assert.False(File.Exists("E:/languageconfig.txt"));
        }
    }
}

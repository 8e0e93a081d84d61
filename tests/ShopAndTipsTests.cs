using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopAndTipsTests : Scene
{
    Tips tips;
    Text tip1, tip2, desc;

    void MakeTips()
    {
        // ADManager comes first, so its static instance is set before Yes is tapped.
        Add<ADManager>("ADManager");
        var go = Make("Tips");
        tips = go.AddComponent<Tips>();
        tips.tips = Make("Tip", go);
        tip1 = AddText("Text1", "", tips.tips);
        tip2 = AddText("Text2", "", tips.tips);
        tips.diaGameObject = Make("VideoDialog", go);
        desc = AddText("Desc", "", tips.diaGameObject);
        tips.text1 = tip1;
        tips.text2 = tip2;
        SetField(typeof(Tips), tips, "textDesc", desc);
        go.SetActive(true);
    }

    [Fact]
    public void A_tip_grows_stays_shrinks_and_restarts()
    {
        MakeTips();
        tips.ShowTips("Saved");
        Assert.Equal("Saved", tip1.text);
        Assert.Equal("Saved", tip2.text);
        // 0.11 s is 11 frames of 10 ms, and the tip is full size by then.
        Host.Play(0.11f);
        Assert.Equal(1, tips.tips.transform.localScale.x, 4);

        tips.ShowTips("Again");
        // A second ShowTips restarts the tip at a twelfth of full size, with no frame played.
        Assert.Equal(1 / 12f, tips.tips.transform.localScale.x, 4);
        Host.Play(0.11f);
        Assert.Equal(1, tips.tips.transform.localScale.x, 4);
        // The tip then stays for another second at full size, and it is gone 0.2 s later.
        Host.Play(1f);
        Assert.True(tips.tips.activeSelf);
        Assert.Equal(1, tips.tips.transform.localScale.x, 4);
        Host.Play(0.2f);
        Assert.False(tips.tips.activeSelf);
    }

    [Fact]
    public void Yes_watches_the_video_and_rewards_once_no_drops_the_reward()
    {
        MakeTips();
        int rewards = 0;
        tips.setVideoDia("Watch for 100 gold?", () => rewards++);
        Assert.True(tips.diaGameObject.activeSelf);
        Assert.Equal("Watch for 100 gold?", desc.text);
        tips.onClickBtnYes();
        Assert.False(tips.diaGameObject.activeSelf);
        Assert.Equal(1, rewards);

        tips.setVideoDia("Again?", () => rewards++);
        tips.onClickBtnNo();
        // Playing 0.1 s after No checks that no reward arrives late.
        Host.Play(0.1f);
        Assert.False(tips.diaGameObject.activeSelf);
        Assert.Equal(1, rewards);
    }

    GameObject[] MakeShop(out GameObject adbtn)
    {
        // This object has no scripts, so deactivating it fires nothing. It is also never parented,
        // so its activeSelf alone decides whether it shows.
        adbtn = new GameObject("RemoveAdsShared");
        adbtn.SetActive(false);
        var pay = Make("PayManager");
        pay.AddComponent<PayManager>().adbtn = adbtn;
        pay.SetActive(true);
        var buy = Add<noads_pay>("RemoveAds").gameObject;
        var other = Add<bingOtherNoadBtn>("OtherNoAds").gameObject;
        var shop = Add<BindPayBtnActive>("Shop").gameObject;
        // Two frames let the Starts run before the test looks at the registrations.
        Host.Play(0.02f);
        return new[] { pay, buy, other, shop };
    }

    [Fact]
    public void Remove_ads_is_saved_and_hides_every_button_only_when_paid()
    {
        var scene = MakeShop(out var adbtn);
        var buy = scene[1].GetComponent<noads_pay>();
        Assert.Equal(2, PayManager._instance.noad_bind_object.Count);
        buy.Pay();
        // While unpaid, pay_noad stays at PlayerPrefs' default of 0, and every button stays up.
        Assert.Equal(0, PlayerPrefs.GetInt("pay_noad"));
        Assert.True(scene[1].activeSelf && scene[2].activeSelf && adbtn.activeSelf);

        PayManager.paidForTest = true;
        buy.Pay();
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.False(scene[1].activeSelf || scene[2].activeSelf || adbtn.activeSelf);

        // PlayerPrefs are not reset here, so the rebuilt shop starts with pay_noad at 1. Its
        // buttons must come up hidden.
        Array.ForEach(scene, UnityEngine.Object.Destroy);
        UnityEngine.Object.Destroy(adbtn);
        scene = MakeShop(out adbtn);
        Assert.False(scene[1].activeSelf || scene[2].activeSelf || adbtn.activeSelf);
    }

    [Fact]
    public void The_shared_button_follows_its_object_and_waits_for_the_pay_manager()
    {
        // The shop is built before any PayManager exists. Its shared button shows only after the
        // frames that run the Starts.
        var shop = Add<BindPayBtnActive>("Shop").gameObject;
        var adbtn = new GameObject("RemoveAdsShared");
        adbtn.SetActive(false);
        var pay = Make("PayManager");
        pay.AddComponent<PayManager>().adbtn = adbtn;
        pay.SetActive(true);
        Assert.False(adbtn.activeSelf);
        Host.Play(0.02f);
        Assert.True(adbtn.activeSelf);

        // Deactivating the shop hides the shared button, and reactivating it shows the button
        // again, with no frame played.
        shop.SetActive(false);
        Assert.False(adbtn.activeSelf);
        shop.SetActive(true);
        Assert.True(adbtn.activeSelf);
    }

    [Fact]
    public void Privacy_and_more_games_reach_the_ad_tool()
    {
        Add<DXAdTool>("DXAdTool");
        var buttons = Add<yszcAndMoreGame>("Links");
        var output = new StringWriter();
        var console = Console.Out;
        // The stubs print through Console.WriteLine, so capturing Console.Out collects their
        // messages.
        Console.SetOut(output);
        buttons.onClickYSZC();
        buttons.onClickMore();
        Console.SetOut(console);
        Assert.Equal("DXAdTool stand-in: open the privacy policy\nDXAdTool stand-in: open the more-games page\n", output.ToString());
    }
}

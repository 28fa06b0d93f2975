using System;
using com.dorsavik.protobuf;
using UserState = GameServerStandIn.UserState;
using GameServerStandIn;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// The trailing slash lets tab and item paths be joined on directly, e.g. Shop + "skin".
    /// </summary>
    private const string Shop = "UI Root/ShopPanel/";

    /// <summary>A returning user at the main menu opens the shop on one of its tabs.</summary>
    internal static void OpenTab(string tab)
    {
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/changeShape");
        EngineLoop.Frame();
        EngineLoop.Command("tap " + Shop + tab);
        EngineLoop.Frame();
    }

    private static void Tap(string path)
    {
        EngineLoop.Command("tap " + Shop + path);
        EngineLoop.Frame();
    }

    private static bool Shows(string path, string text)
    {
        return EngineLoop.RunUntil(() => GameTest.Label(path) == text, 5);
    }

    /// <summary>A toast (or other label) with this text shows.</summary>
    private static bool Toasts(string text)
    {
        // The text must match the whole label, because the search looks for it inside label "…"
        // quotes in the screen dump.
        return EngineLoop.RunUntil(() => EngineLoop.ScreenText().Contains("label \"" + text + "\""), 5);
    }

    [Fact]
    public void ASkinBoughtWithGold_ShowsInThePopUp_IsWorn_ThenAnOwnedSkinAndTheSecondSlotAreChosen() => GameTest.Run(BuysSkin);

    private static void BuysSkin()
    {
        GameTest.ReturningUser("Tester");
        OpenTab("skin");
        Tap("skinPanel/scroll/Grid/1001002/button/dontHave");
        Tap("SkinShowPanel/button/buy");
        Assert.True(Shows("UI Root/PopWinPanel/name", "Girl"));
        // A bought skin is worn right away, so the using id changes without a separate tap.
        Assert.True(EngineLoop.RunUntil(() => User.Local.UserCharacter.usingCharacterId == 1001002, 5));
        // Worked number: this skin costs 800 gold, so the display shows StartGold − 800.
        Assert.True(Shows(Shop + "money/moneyNum", (Server.StartGold - 800).ToString()));

        // 1001001 is the skin every user starts with, as RefusesWhenShort confirms, so it shows a
        // have button.
        Tap("skinPanel/scroll/Grid/1001001/button/have");
        Assert.True(EngineLoop.RunUntil(() => User.Local.UserCharacter.usingCharacterId == 1001001, 5));
        // Slot indices count from zero, so role/1 is the second slot and sets usingIndex to 1.
        Tap("skinPanel/role/1/toggle");
        Assert.True(EngineLoop.RunUntil(() => User.Local.UserCharacter.usingIndex == 1, 5));
    }

    [Fact]
    public void AHidingObjectIsBoughtWithACouponThenWithGold_EachRevealedWithTheCompletedMapsReward() => GameTest.Run(BuysObjects);

    private static void BuysObjects()
    {
        // A single coupon pays for exactly one reveal; the select/give marker checked next shows
        // it is available.
        GameTest.ReturningUser("Tester").Profile.pbCurrency.PartsCoupon = 1;
        OpenTab("change");
        Assert.NotNull(GameObject.Find(Shop + "changePanel/select/give"));
        Tap("changePanel/select");
        Assert.True(Shows("UI Root/PopWinPanel/name", "Treadmill"));
        Assert.True(Toasts("Get300Coins"));
        Assert.True(Shows(Shop + "money/moneyNum", (Server.StartGold + 300).ToString()));
        // The coupon is spent (count 0) and the rate label reads 2 for the current scene
        // selection.
        Assert.Equal("0", GameTest.Label(Shop + "changePanel/ticket/num"));
        Assert.Equal("2", GameTest.Label(Shop + "changePanel/rate/rateNumLabel"));
        Tap("changePanel/select");
        Assert.True(Toasts("05009"));

        Tap("changePanel/sceneToggle/Grid/11013");
        // After scene 11013 is chosen, the rate label reads 1 and the next select is paid in gold.
        Assert.Equal("1", GameTest.Label(Shop + "changePanel/rate/rateNumLabel"));
        Tap("changePanel/select");
        Assert.True(Shows("UI Root/PopWinPanel/name", "Lamp Stand"));
        // Worked number: +300 from the coupon reveal, −500 for the gold purchase, and +300 again
        // as its reward, for a net of StartGold + 100.
        Assert.True(Shows(Shop + "money/moneyNum", (Server.StartGold + 300 - 500 + 300).ToString()));
    }

    [Fact]
    public void ATrailIsBoughtAtItsPrice_ThenWorn() => GameTest.Run(BuysTrail);

    private static void BuysTrail()
    {
        GameTest.ReturningUser("Tester");
        OpenTab("track");
        // The displayed price of 500 matches the deduction checked two lines below.
        Assert.Equal("500", GameTest.Label(Shop + "trackPanel/scroll/Grid/1003001/button/dontHave/price"));
        Tap("trackPanel/scroll/Grid/1003001/button/dontHave");
        Assert.True(Shows(Shop + "money/moneyNum", (Server.StartGold - 500).ToString()));
        Assert.True(EngineLoop.RunUntil(() => GL.userTracks.Exists(t => t.id == 1003001), 5));
        Tap("trackPanel/scroll/Grid/1003001/button/have");
        Assert.True(EngineLoop.RunUntil(() => GL.userTrackId == 1003001, 5));
    }

    [Fact]
    public void ATitleIsNotForSale_AnOwnedOneIsWorn() => GameTest.Run(WearsTitle);

    private static void WearsTitle()
    {
        var titles = GameTest.ReturningUser("Tester").Profile.userTitle.titles;
        titles.Add(new PBTitle { id = 160001 });
        // Two timed titles: each card counts down its own time, whole days counted into the hours.
        titles.Add(new PBTitle { id = 160005, second = 604000 });
        titles.Add(new PBTitle { id = 160006, second = 3725 });
        OpenTab("title");
        // Worked number: 604000 seconds is 6 days plus 85600 seconds; 85600 / 3600 gives 23 hours,
        // and 6×24 + 23 = 167.
        Assert.True(Shows(Shop + "titlePanel/scroll/Grid/160005/time/hour", "167"));
        // Worked number: 3725 seconds is 1 hour, 2 minutes and 5 seconds, so the hour field shows
        // zero-padded "01".
        Assert.True(Shows(Shop + "titlePanel/scroll/Grid/160006/time/hour", "01"));
        // 160002 is not in the user's titles, so its dontHave button gives the not-for-sale toast
        // and no purchase.
        Tap("titlePanel/scroll/Grid/160002/button/dontHave");
        Assert.True(Toasts("The prop can be get in Ranking List."));
        Tap("titlePanel/scroll/Grid/160001/button/have");
        Assert.True(EngineLoop.RunUntil(() => GL.userTitleId == 160001, 5));
    }

    [Fact]
    public void AnOwnedBarrageStyleIsChosen() => GameTest.Run(ChoosesBarrage);

    private static void ChoosesBarrage()
    {
        GameTest.ReturningUser("Tester").Profile.userBarrage.barrages.Add(new PBBarrage { id = 170003 });
        OpenTab("title");
        Tap("titlePanel/scroll/Grid/170003/button/have");
        // Barrage styles appear on the title tab, and choosing one changes UserBarrage.usingId
        // rather than a GL field.
        Assert.True(EngineLoop.RunUntil(() => User.Local.UserBarrage.usingId == 170003, 5));
    }

    [Fact]
    public void AChestOpensWhenItsTimeIsUp_AnotherIsStartedAndOpenedNowWithDiamonds_AndTheBigChestIsBought() => GameTest.Run(OpensChests);

    private static void OpensChests()
    {
        UserState user = GameTest.ReturningUser("Tester");
        // Slot 1 holds a closed chest, and openIndex 0 marks slot 0 as the one being opened.
        user.Boxes.boxIds[1] = 19002;
        user.Boxes.openIndex = 0;
        // OpenStarted is set two seconds short of an hour in the past, so slot 0's open state
        // arrives within the wait at 191.
        user.OpenStarted = DateTime.Now.AddSeconds(2 - 3600);
        OpenTab("box");
        // With about two seconds left, opening now costs 1 diamond.
        Assert.Equal("1", GameTest.Label(Shop + "boxPanel/left/0/wait/opennowbt/num"));
        // While slot 0 is opening, slot 1 offers no start button.
        Assert.Null(GameObject.Find(Shop + "boxPanel/left/1/wait/openbt"));
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(Shop + "boxPanel/left/0/open") != null, 5));
        Tap("boxPanel/left/0/open/openbt");
        Assert.True(Shows("UI Root/PopWinPanel/name", "Coins 100"));
        Assert.True(Shows(Shop + "money/moneyNum", (Server.StartGold + 100).ToString()));

        Tap("boxPanel/left/1/wait/openbt");
        // Once slot 1 has just started, opening it at once costs 60 diamonds; that price is taken
        // off below.
        Assert.True(Shows(Shop + "boxPanel/left/1/wait/opennowbt/num", "60"));
        Tap("boxPanel/left/1/wait/opennowbt");
        Assert.True(Shows(Shop + "diamond/moneyNum", (Server.StartDiamond - 60).ToString()));
        // A zero award entry for slot 1 marks that chest as opened.
        Assert.True(EngineLoop.RunUntil(() => GL.boxAwardList[1] == 0, 5));

        Tap("boxPanel/right/buy");
        Assert.True(Shows(Shop + "diamond/moneyNum", (Server.StartDiamond - 60 - Server.BigBoxDiamonds).ToString()));
    }

    [Fact]
    public void WithoutTheCurrency_EachShopRefusesWithItsMessage_AndNothingIsBought() => GameTest.Run(RefusesWhenShort);

    private static void RefusesWhenShort()
    {
        UserState user = GameTest.ReturningUser("Tester");
        // 100 gold and 1 diamond are too little for every purchase that follows, and no skin
        // coupons are set.
        user.Profile.pbCurrency.gold = 100;
        user.Profile.pbCurrency.diamond = 1;
        user.Boxes.openIndex = 0;
        // Slot 0 starts opening at this moment, so its instant-open price is more than the single
        // diamond.
        user.OpenStarted = DateTime.Now;
        OpenTab("skin");
        Tap("skinPanel/scroll/Grid/1001004/button/dontHave");
        Tap("SkinShowPanel/button/buy");
        Assert.True(Toasts("Your Skin Scroll is not enough, can not buy！Skin Scroll can be get in Ranking List."));
        // Tap adds the shop prefix, so the tab names here switch tabs inside the open shop.
        Tap("track");
        Tap("trackPanel/scroll/Grid/1003001/button/dontHave");
        Assert.True(Toasts("Your coins is not enough, can not buy！"));
        Tap("change");
        Tap("changePanel/select");
        Assert.True(Toasts("05008"));
        Tap("box");
        Tap("boxPanel/left/0/wait/opennowbt");
        Assert.True(Shows("UI Root/GeneralFrame/title", "[000000]Lack of diamonds"));

        // The extra half unit of run time lets any late server reply arrive before the balances
        // are checked as unchanged.
        EngineLoop.RunFor(0.5f);
        Assert.Equal("100", GameTest.Label(Shop + "money/moneyNum"));
        Assert.Equal("1", GameTest.Label(Shop + "diamond/moneyNum"));
        // Only the starting skin is owned, so no refused purchase went through on the server.
        Assert.Equal(new[] { 1001001 }, User.Local.UserCharacter.characterList.ToArray());
    }

    [Fact]
    public void ASkinPricedInCoupons_ShowsTheCouponIconAndAmount_AndIsBoughtWithCoupons_MinusOneIsNotForSale() => GameTest.Run(BuysWithCoupons);

    private static void BuysWithCoupons()
    {
        GameTest.ReturningUser("Tester").Profile.pbCurrency.SkinCoupon = 3;
        OpenTab("skin");
        // 1001003 has no buy button, only a label, so it cannot be bought.
        Assert.Null(GameObject.Find(Shop + "skinPanel/scroll/Grid/1001003/button/dontHave"));
        Assert.NotNull(GameObject.Find(Shop + "skinPanel/scroll/Grid/1001003/Label"));
        Assert.Equal("3", GameTest.Label(Shop + "skinPanel/codeNum"));
        Tap("skinPanel/scroll/Grid/1001004/button/dontHave");
        Assert.Equal("3", GameTest.Label(Shop + "SkinShowPanel/button/buy/price"));
        // A coupon price shows the ticket icon in place of the gold icon.
        Assert.NotNull(GameObject.Find(Shop + "SkinShowPanel/button/buy/ticket"));
        Assert.Null(GameObject.Find(Shop + "SkinShowPanel/button/buy/icon"));
        Tap("SkinShowPanel/button/buy");
        Assert.True(Shows("UI Root/PopWinPanel/name", "Proud Girl"));
        Assert.True(Shows(Shop + "skinPanel/codeNum", "0"));
        // Buying with coupons leaves gold at its starting amount.
        Assert.Equal(Server.StartGold.ToString(), GameTest.Label(Shop + "money/moneyNum"));
    }
}

/*
 * Drives the game's shop and charge screens by tapping UI object paths, then checks the client's
 * labels and the server's copy of the user's profile. Each fact passes a private scenario method
 * to GameTest.Run. A scenario edits a returning user's profile first and only then calls
 * StartToMainMenu, so the client sees those edits at login. Positive checks poll with
 * EngineLoop.RunUntil and a timeout in seconds. Negative checks wait a fixed RunFor before
 * reading, so that a late answer would still show up.
 */
using GameServerStandIn;
using MMSDKPluginAPI;
using UnityEngine;
using Xunit;

public class MoneyTests
{
    /// <summary>
    /// Prefix for the charge panel's object paths; suffixes are appended by plain concatenation, so
    /// they must not start with a slash.
    /// </summary>
    private const string Charge = "UI Root/ShopPanel/chargePanel/";

    private static UserState StartWithDiamonds(int diamonds)
    {
        UserState user = GameTest.ReturningUser("Tester");
        // Set before the client starts, so the main menu shows this balance from its first frame.
        user.Profile.pbCurrency.diamond = diamonds;
        GameTest.StartToMainMenu();
        return user;
    }

    [Fact]
    public void AGiftPackFromTheGiftPanel_IsBoughtWithDiamonds_ShownInThePopUp_AndTheGiftButtonMovesOn() => GameTest.Run(BuysGift);

    private static void BuysGift()
    {
        UserState user = StartWithDiamonds(200);
        EngineLoop.Command("tap UI Root/MainPanel/money");
        EngineLoop.Frame();
        EngineLoop.Command("tap UI Root/GiftPanel/FatalityGirl/GoBuy");
        // Polled rather than read at once, because the purchase answer arrives only after more
        // frames have run.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/ChargePanel/moneyNum") == "[b]Proud Girl Pack", 5));
        // Starting from 200 diamonds, a balance of 80 means the pack cost exactly 120.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/ShopPanel/diamond/moneyNum") == "80", 5));
        // The server-side profile, and not only the label, must hold the character the pack
        // grants.
        Assert.Contains(1001004, user.Profile.userCharacter.characterList);
        Assert.Equal("7", GiftManager.currShowGiftId);
        Assert.True(UIMgr.GetInstance().MainPanel.transform.Find("GiftBtnParent/LittleGirl").gameObject.activeSelf);
    }

    [Fact]
    public void ABoughtOneTimePack_AndAPackDearerThanTheDiamonds_AreRefusedWithoutARequest() => GameTest.Run(RefusesPacks);

    private static void RefusesPacks()
    {
        UserState user = GameTest.ReturningUser("Tester");
        // Marks charge id 5 as already bought before login, so the shop's gift tab lists it in its
        // bought state.
        user.Profile.chargeIds.Add(5);
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/Diamond");
        EngineLoop.Frame();
        EngineLoop.Command("tap " + Charge + "secondTabs/selectGift");
        EngineLoop.Frame();
        Assert.NotNull(GameObject.Find(Charge + "scrollGift/21/5/text"));
        // Neither tap is followed by a frame, so each refusal has to happen at once on the client.
        EngineLoop.Command("tap " + Charge + "scrollGift/21/5");
        EngineLoop.Command("tap " + Charge + "scrollGift/2/6");
        // Contains is used because the frame's content label holds more text around this price
        // markup.
        Assert.Contains("[E47833]20[", GameTest.Label("UI Root/GeneralFrame/content"));
        // Half a second gives any request that had been sent time to reach the server before the
        // profile is checked.
        EngineLoop.RunFor(0.5f);
        Assert.Equal(Server.StartDiamond, user.Profile.pbCurrency.diamond);
        Assert.Equal(new[] { 5 }, user.Profile.chargeIds);
    }

    [Fact]
    public void AfterAdsRemove_TheLoginOffersNoAds_AndAfterDoubleCoins_ARoundPaysDoubleGold() => GameTest.Run(PacksWork);

    private static void PacksWork()
    {
        // Short match, wait, hide and search phases let a whole round end within the 20-second
        // poll at the end.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 3; Server.ResultSeconds = 30;
        UserState user = GameTest.ReturningUser("Tester");
        user.Profile.chargeIds.Add(8);   // Ads Remove, bought before this start
        user.Profile.shieldAdvertisement = true;
        GameTest.StartToMainMenu();
        // NumAD stays null until the login data is applied, so the test waits for it before
        // checking that 1001 is absent.
        Assert.True(EngineLoop.RunUntil(() => User.Local.NumAD != null, 5));
        Assert.DoesNotContain(1001, User.Local.NumAD);

        EngineLoop.Command("tap UI Root/MainPanel/Diamond");
        EngineLoop.Frame();
        EngineLoop.Command("tap " + Charge + "secondTabs/selectGift");
        EngineLoop.Frame();
        EngineLoop.Command("tap " + Charge + "scrollGift/1/5");
        Assert.True(EngineLoop.RunUntil(() => User.Local.haveBuyChargeIds.Contains(5), 5));
        // Gold is read after the purchase, so the expected total counts only what the round pays.
        int gold = User.Local.PbCurrency.gold;
        EngineLoop.Command("tap UI Root/ShopPanel/exit");
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        // With double coins the round pays twice the win and first-win gold. For example, gold
        // 100, WinGold 10 and FirstWinGold 20 mean the label must read 160.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/GamePanel/money/moneyNum") == (gold + 2 * (Server.WinGold + Server.FirstWinGold)).ToString(), 20));
    }

    /// <summary>Hears each paycode the host's pay SDK answers the MMSDK object with, as MMSDK does.</summary>
    private class PayAnswer : MonoBehaviour
    {
        /// <summary>
        /// Null until the first answer arrives; the test polls it.
        /// </summary>
        public string Code;

        /// <summary>
        /// Called by name on the MMSDK object, which is why a private method is enough.
        /// </summary>
        private void paycode(string code)
        {
            Code = code;
        }
    }

    [Fact]
    public void ACharge_AnsweredUnpaid_GrantsNothing_AndOnlyTheTestsOwnPaymentReachesTheSuccessBranch() => GameTest.Run(Charges);

    private static void Charges()
    {
        UserState user = StartWithDiamonds(Server.StartDiamond);
        EngineLoop.Command("tap UI Root/MainPanel/Diamond");
        EngineLoop.Frame();
        Assert.Equal("0.99USD  Buy", GameTest.Label(Charge + "scrollDiamond/1/9#diamond_1/price"));
        EngineLoop.Command("tap " + Charge + "scrollDiamond/1/9#diamond_1");
        // Added before any further frame runs, so the answer to the tap above still reaches this
        // listener.
        PayAnswer answer = GameObject.Find("MMSDK").AddComponent<PayAnswer>();
        Assert.True(EngineLoop.RunUntil(() => answer.Code != null, 5));
        // A code starting with "1|" is the unpaid answer. After half a second, neither the
        // client's diamonds nor the server's may have changed.
        Assert.StartsWith("1|", answer.Code);
        EngineLoop.RunFor(0.5f);
        Assert.Equal(Server.StartDiamond, User.Local.PbCurrency.diamond);
        Assert.Equal(Server.StartDiamond, user.Profile.pbCurrency.diamond);

        // Code still holds the first answer, so the poll below waits for it to change to "0", the
        // success answer this flag allows.
        PaySDK.PayForTestOnly = true;
        EngineLoop.Command("tap " + Charge + "scrollDiamond/1/9#diamond_1");
        Assert.True(EngineLoop.RunUntil(() => answer.Code == "0", 5));
    }

    [Fact]
    public void ThePromotionReward_IsTakenOnce_FromTheChargeTab() => GameTest.Run(TakesPromotion);

    private static void TakesPromotion()
    {
        UserState user = GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/Diamond");
        EngineLoop.Frame();
        EngineLoop.Command("tap " + Charge + "secondTabs/Activities/Receive");
        // The Receive button vanishing shows the reward was taken; the server's activity state
        // must then be 2.
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(Charge + "secondTabs/Activities/Receive") == null, 5));
        Assert.Equal(2, user.Profile.userActivity.state);
    }
}

using GameServerStandIn;
using UnityEngine;
using Xunit;

public class ShopTests
{
    private const string Shop = "UI Root/ShopPanel/";

    /// <summary>A returning user at the main menu opens the shop on one of its tabs.</summary>
    private static void OpenTab(string tab)
    {
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/changeShape");
        EngineLoop.Frame();
        EngineLoop.Command("tap " + Shop + tab);
        EngineLoop.Frame();
    }

    [Fact]
    public void ASkinBoughtWithGold_ShowsInThePopUp_IsWorn_AndTheGoldLabelShowsTheRest() => GameTest.Run(BuysSkin);

    private static void BuysSkin()
    {
        OpenTab("skin");
        EngineLoop.Command("tap " + Shop + "skinPanel/scroll/Grid/1001002/button/dontHave");
        Assert.Equal("800", GameTest.Label(Shop + "SkinShowPanel/button/buy/price"));
        EngineLoop.Command("tap " + Shop + "SkinShowPanel/button/buy");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/PopWinPanel/name") == "Girl"
            && User.Local.UserCharacter.usingCharacterId == 1001002, 5));
        EngineLoop.Frame();
        Assert.Equal((Server.StartGold - 800).ToString(), GameTest.Label(Shop + "money/moneyNum"));
    }
}

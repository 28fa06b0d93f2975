/*
 * Drives the name panel and the shop's title tab with tapped and typed commands, then checks both
 * the client and the server's stored profile. StartAs seeds the server's record for this device
 * and boots to the main menu. OpenTitleTab opens the tab whose rows start a rename or a colour
 * purchase, and Toast reads the overlay added last. Each test body runs through GameTest.Run, so
 * it starts from a freshly launched game and server.
 */
using System.Text.RegularExpressions;
using GameServerStandIn;
using UnityEngine;
using Xunit;

public class AccountTests
{
    private const string Name = "UI Root/NamePanel/";
    private const string Titles = "UI Root/ShopPanel/titlePanel/scroll/Grid/";

    /// <summary>The device's user with this gold, its tutorial done (the tutorial after a first name is the
    /// tutorial's job); an empty nickname makes it a first play.</summary>
    private static UserState StartAs(string nickname, int gold)
    {
        // The record is changed before the game starts, so the login that follows returns these
        // values. An empty nickname leaves the name panel to open on the main menu.
        UserState user = GameTest.ReturningUser(nickname);
        user.Profile.pbCurrency.gold = gold;
        GameTest.StartToMainMenu();
        return user;
    }

    private static void OpenTitleTab()
    {
        // A frame after each tap lets the panel it opens become active before the next command
        // names a path inside it.
        EngineLoop.Command("tap UI Root/MainPanel/changeShape");
        EngineLoop.Frame();
        EngineLoop.Command("tap UI Root/ShopPanel/title");
        EngineLoop.Frame();
    }

    /// <summary>The newest toast's text.</summary>
    private static string Toast()
    {
        Transform root = GameObject.Find("UI Root").transform;
        // A toast's label is returned only while the last child of the UI root is a toast; any
        // other last child gives null.
        Transform last = root.GetChild(root.childCount - 1);
        return last.name == "Toast(Clone)" ? last.GetComponent<UILabel>().text : null;
    }

    [Fact]
    public void AFirstName_TooShortOrHoldingASensitiveWord_IsRefused_AndAGoodOneIsShownAndKept() => GameTest.Run(NamesFirst);

    private static void NamesFirst()
    {
        UserState user = StartAs("", Server.StartGold);
        Assert.True(UIMgr.GetInstance().NamePanel.activeSelf);

        // The toast is read right after the tap, with no frame run, so the three-letter name is
        // refused by the client before any request.
        EngineLoop.Command("type " + Name + "name/text abc");
        EngineLoop.Command("tap " + Name + "firstConfirm");
        Assert.Equal("05003", Toast());
        EngineLoop.Command("type " + Name + "name/text mybadword");
        EngineLoop.Command("tap " + Name + "firstConfirm");
        // The sensitive-word refusal arrives only after a wait of up to 5 s, and the server's
        // nickname stays empty.
        Assert.True(EngineLoop.RunUntil(() => Toast() == "05005", 5));
        Assert.Equal("", user.Profile.nickname);

        EngineLoop.Command("type " + Name + "name/text Tester");
        EngineLoop.Command("tap " + Name + "firstConfirm");
        // A good name shows on the main menu, closes the panel, is stored by the server and costs
        // nothing, because the gold stays at the start amount.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/changeShape/name") == "Tester", 5));
        Assert.False(UIMgr.GetInstance().NamePanel.activeSelf);
        Assert.Equal("Tester", user.Profile.nickname);
        Assert.Equal(Server.StartGold, user.Profile.pbCurrency.gold);
    }

    [Fact]
    public void ARandomName_FillsTheInputAndTheNickname() => GameTest.Run(RandomName);

    private static void RandomName()
    {
        StartAs("", Server.StartGold);
        EngineLoop.Command("tap " + Name + "randomName");
        UIInput input = GameObject.Find(Name + "name/text").GetComponent<UIInput>();
        Assert.True(EngineLoop.RunUntil(() => input.value != "", 5));
        // Two capitalised words and then two digits, e.g. "RedFox07".
        Assert.Matches(new Regex("^[A-Z][a-z]+[A-Z][a-z]+[0-9]{2}$"), input.value);
        Assert.Equal(input.value, User.Local.NickName);
    }

    [Fact]
    public void ARenameFromTheTitleTab_ChangesTheNameAndTakesItsGold() => GameTest.Run(Renames);

    private static void Renames()
    {
        UserState user = StartAs("Tester", Server.StartGold);
        OpenTitleTab();
        // union0 is the rename row: its select opens the name panel, and this time the confirm
        // button is used rather than firstConfirm.
        EngineLoop.Command("tap " + Titles + "union0/select");
        EngineLoop.Command("type " + Name + "name/text Renamed");
        EngineLoop.Command("tap " + Name + "confirm");
        Assert.True(EngineLoop.RunUntil(() => User.Local.NickName == "Renamed" && !UIMgr.GetInstance().NamePanel.activeSelf, 5));
        // The shop's gold falls by 200, e.g. a start of 1000 reads 800.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/ShopPanel/money/moneyNum") == (Server.StartGold - 200).ToString(), 5));
        Assert.Equal("Renamed", user.Profile.nickname);
    }

    [Fact]
    public void ANameColour_IsBoughtWithGold_AndShownOnTheName() => GameTest.Run(ChangesColour);

    private static void ChangesColour()
    {
        UserState user = StartAs("Tester", Server.StartGold);
        OpenTitleTab();
        // union1 is the colour row; the pop-up shows the name once the purchase is done.
        EngineLoop.Command("tap " + Titles + "union1/select");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/ShopPanel/PopWinName/kuang/name") == "Tester", 5));
        // The bought colour id is non-zero and matches on client and server.
        Assert.NotEqual(0, User.Local.UserExtra.nameColorId);
        Assert.Equal(user.Profile.userExtra.nameColorId, User.Local.UserExtra.nameColorId);
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/ShopPanel/money/moneyNum") == (Server.StartGold - 300).ToString(), 5));
    }

    [Fact]
    public void WithoutEnoughGold_ARenameAndANameColour_AreRefusedWithoutARequest() => GameTest.Run(GoldShort);

    private static void GoldShort()
    {
        // 299 gold is one short of the 300 that the colour costs in ChangesColour.
        UserState user = StartAs("Tester", 299);
        OpenTitleTab();
        EngineLoop.Command("tap " + Titles + "union1/select");
        // The refusal toast is already shown right after the tap, with no frame run.
        Assert.Equal("05017", Toast());
        EngineLoop.Command("tap " + Titles + "union0/select");
        EngineLoop.Command("type " + Name + "name/text Renamed");
        EngineLoop.Command("tap " + Name + "confirm");
        Assert.Equal("05017", Toast());
        // Half a second gives any request that was sent time to reach the server, so the checks
        // below show that nothing changed on either side.
        EngineLoop.RunFor(0.5f);
        Assert.Equal("Tester", User.Local.NickName);
        Assert.Equal(0, User.Local.UserExtra.nameColorId);
        Assert.Equal(299, user.Profile.pbCurrency.gold);
    }
}

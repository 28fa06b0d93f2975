using GameServerStandIn;
using UnityEngine;
using Xunit;

// The sign-in, rank list, activity, Christmas exchange, gift code, ads, notice and feedback jobs, each from the start.
public class RewardsTests
{
    private static bool Active(string path)
    {
        GameObject go = GameObject.Find(path);
        return go != null && go.activeInHierarchy;
    }

    [Fact]
    public void SignIn_OpensByItself_AndConfirmGrantsTheFirstWeeksReward_AndTheButtonStaysOff() => GameTest.Run(SignsIn);

    private static void SignsIn()
    {
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        Assert.True(EngineLoop.RunUntil(() => Active("UI Root/SignInPanel/xinren/confirm"), 5));

        EngineLoop.Command("tap UI Root/SignInPanel/xinren/confirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + 100).ToString(), 5));
        EngineLoop.Command("tap UI Root/MainPanel/signIn");
        EngineLoop.RunFor(0.3f);
        Assert.False(Active("UI Root/SignInPanel/xinren/confirm"));
        Assert.True(Active("UI Root/SignInPanel/xinren/confirmed"));
    }
}

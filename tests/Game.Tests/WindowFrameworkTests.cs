/*
 * Starts the game on its window-framework scene and checks three windows through taps. The loading
 * window's login button connects to the test server's game port. The settings window stores a
 * volume and goes back to loading on exit. The message box calls its button callback and hides on
 * close. Each test first waits up to 30 s for UILoading to exist with GL.isHideLoading false.
 */
using TinyFrameWork;
using UnityEngine;
using Xunit;

// The window framework's scene, opened as `Game.exe InitUIPrefabs` opens it.
public class WindowFrameworkTests
{
    private static void StartOnWindowScene()
    {
        Program.Start("InitUIPrefabs");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/UILoading") != null && !GL.isHideLoading, 30), "the loading window never showed");
    }

    [Fact]
    public void TheLoadingWindowsLoginButton_StartsMatching_ThenConnectsToTheGameServer() => GameTest.Run(LoginButtonMatches);

    private static void LoginButtonMatches()
    {
        StartOnWindowScene();
        EngineLoop.Command("tap UI Root/UILoading/LoginUIButton");
        Assert.True(EngineLoop.RunUntil(() => MessageProcesser_GamePlay.Instance.isConnected, 10));
        // The play URL must point at the test server's game port on the local address.
        Assert.Equal("127.0.0.1:" + GameTest.Server.GamePort, URLConfig.GamePlayURL);
    }

    [Fact]
    public void TheSettingsWindow_KeepsItsVolumesInPlayerPrefs_AndItsExitGoesBackToLoading() => GameTest.Run(SettingsWindow);

    private static void SettingsWindow()
    {
        StartOnWindowScene();
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shezhi);
        GameObject.Find("UI Root/UIShezhi/UISlider1").GetComponent<UISlider>().value = 0.25f;
        // The release command follows the direct value set so the slider's release handling runs.
        // The read's default of 1 would show if nothing had been stored.
        EngineLoop.Command("release UI Root/UIShezhi/UISlider1");
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("shezhi_yinyue", 1));

        EngineLoop.Command("tap UI Root/UIShezhi/UIButton0");
        EngineLoop.RunFor(0.1f);
        Assert.True(GameObject.Find("UI Root/UILoading").activeSelf);
        // GameObject.Find skips inactive objects, so the closed window is reached through its
        // parent's transform.
        Assert.False(GameObject.Find("UI Root").transform.Find("UIShezhi").gameObject.activeSelf);
    }

    [Fact]
    public void AMessageBoxsButton_CallsItsCallback_AndCloseHidesTheBox() => GameTest.Run(MessageBox);

    private static void MessageBox()
    {
        StartOnWindowScene();
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_UICommonMessageBox);
        // The message box comes up under the name UILoading11.
        GameObject box = GameObject.Find("UI Root/UILoading11");
        string clicked = null;
        box.GetComponent<UICommonMessageBox>().SetCenterBtnCallBack(go => clicked = go.name);
        EngineLoop.Command("tap UI Root/UILoading11/BtnService");
        Assert.Equal("BtnService", clicked);

        EngineLoop.Command("tap UI Root/UILoading11/BtnClose");
        EngineLoop.RunFor(0.1f);
        Assert.False(box.activeSelf);
    }
}

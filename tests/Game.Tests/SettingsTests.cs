/*
 * Drives the settings panel and the About tab through EngineLoop's text commands, the same way a
 * player taps and slides. Each test starts a returning user at the main menu and then reads the
 * results from engine globals, the audio player and on-screen labels. The exit test treats a quick
 * return from EngineLoop.Run as proof that the program ended.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void TheSetPanel_SetsVolumePerspectiveAndLanguage() => GameTest.Run(SetsSettings);

    private static void SetsSettings()
    {
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/control");
        EngineLoop.Frame();
        // A slider value of 0.3 must reach both GL.Volume and the background audio player, so both
        // are checked below.
        EngineLoop.Command("slide UI Root/ControlPanel/SetPanel/musicSlider/slider 0.3");
        EngineLoop.Command("slide UI Root/ControlPanel/SetPanel/barrageSlider/slider 0");
        EngineLoop.Command("tap UI Root/ControlPanel/SetPanel/first");
        // The language switches before the closing frame, which is why the barrage label is later
        // compared with its Chinese text.
        EngineLoop.Command("tap UI Root/ControlPanel/SetPanel/chinese");
        // This frame runs after the taps and slides, so the assertions read state the panel has
        // already applied.
        EngineLoop.Frame();

        Assert.Equal(0.3f, GL.Volume);
        Assert.Equal(0.3f, AudioManger.Instance.mBackAudioPlayer.volume);
        Assert.Equal(0f, GL.Barrage);
        Assert.Equal(2, GL.ControlType);
        // Tapping first must also clear the third toggle, so the perspective choices act as one
        // group.
        Assert.False(GameObject.Find("UI Root/ControlPanel/SetPanel/third").GetComponent<UIToggle>().value);
        Assert.Equal("Chinese", Localization.language);
        Assert.Equal("关", GameTest.Label("UI Root/ControlPanel/SetPanel/barrageSlider/thumb/barrageNum"));
    }

    [Fact]
    public void TheAboutTab_ShowsTheVersion_AndExitEndsTheProgram() => GameTest.Run(AboutAndExit);

    private static void AboutAndExit()
    {
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/control");
        EngineLoop.Frame();
        EngineLoop.Command("tap UI Root/ControlPanel/About");
        Assert.Equal("1.8.1", GameTest.Label("UI Root/ControlPanel/AboutPanel/content/version"));
        // The host has no real-name check, so the main menu's real-name and agreement links stay hidden.
        Assert.Null(GameObject.Find("UI Root/MainPanel/other"));

        // If exit ends the program, Run returns before the script's trailing wait 20 completes; a
        // return under 10 seconds counts as the exit having worked.
        Stopwatch clock = Stopwatch.StartNew();
        EngineLoop.Run(new StringReader("tap UI Root/ControlPanel/exit\nwait 20\n"));
        Assert.True(clock.Elapsed.TotalSeconds < 10, "exit did not end the program");
    }
}

/*
 * Checks that a server reporting a newer version code holds the game on its loading screen with an
 * update prompt. Confirming that prompt opens the server's update URL.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class UpdateTests
{
    [Fact]
    public void ANewerVersion_HoldsTheLoadingScreenWithThePrompt_WhoseConfirmOpensTheStore() => GameTest.Run(UpdatePrompt);

    private static void UpdatePrompt()
    {
        GameTest.Server.LatestVersionCode = 2;
        Program.Start();
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("MainLoading/UpdatePanel/content") == "Version 2", 20), "no update prompt");
        EngineLoop.RunFor(1);
        Assert.Null(UIMgr.GetInstance());

        StringWriter output = new StringWriter();
        // OpenURL shows up only as console output, so stdout is captured before the tap.
        Console.SetOut(output);
        EngineLoop.Command("tap MainLoading/UpdatePanel/confirm");
        Assert.Contains("OpenURL: " + GameTest.Server.UpdateUrl, output.ToString());
    }
}

/*
 * Boots the game and checks three things: what the main menu shows, how the game recovers when the
 * login server is down, and the resource download that runs before the tables load.
 * ServingResources answers HTTP requests from a dictionary of paths on a local listener and points
 * the game's resource base at it. It then waits for the tables, runs a check on the data folder
 * and deletes what a download wrote. SignList builds the one-file version list those checks serve.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void TheStart_LogsIn_AndTheMainMenuShowsTheServersGoldAndTheNamePanelOnAFirstPlay() => GameTest.Run(StartsToMainMenu);

    private static void StartsToMainMenu()
    {
        // No record is seeded for this device, so the user is new and the name panel opens.
        GameTest.StartToMainMenu();

        Assert.Equal(Server.StartGold.ToString(), GameTest.Label("UI Root/MainPanel/money/moneyNum"));
        Assert.Equal(Server.StartDiamond.ToString(), GameTest.Label("UI Root/MainPanel/Diamond/moneyNum"));
        Assert.True(UIMgr.GetInstance().NamePanel.activeSelf);
    }

    [Fact]
    public void AReturningUser_SeesItsNameOnTheMainMenu() => GameTest.Run(ReturningUserBoots);

    private static void ReturningUserBoots()
    {
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/changeShape/name") == "Tester", 5));
        Assert.False(UIMgr.GetInstance().NamePanel.activeSelf);
    }

    [Fact]
    public void ALostLoginServer_ShowsTheDisconnectPanel_AndItsConfirmLogsInAgain() => GameTest.Run(LoginServerLost);

    private static void LoginServerLost()
    {
        // The server is stopped before Program.Start, so the first login attempt cannot connect.
        GameTest.Server.Stop();
        Program.Start();
        Assert.True(EngineLoop.RunUntil(() => UIMainLoading.DisconPanel != null && UIMainLoading.DisconPanel.activeSelf, 10));
        // No main UI is built while no login has succeeded.
        Assert.Null(UIMgr.GetInstance());

        // Once the server is back, the panel's confirm retries the login. The gold label reading
        // the start amount shows that the login went through, and 30 s covers the retry.
        GameTest.Server.Start();
        EngineLoop.Command("tap MainLoading/DisconPanel/confirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == Server.StartGold.ToString(), 30));
    }

    [Fact]
    public void ANewerVersionOnTheResourceServer_IsDownloadedIntoTheDataFolder_BeforeTheTablesLoad() => GameTest.Run(HotUpdates);

    private static void HotUpdates()
    {
        // A tab-separated table with a header row and one row whose FirstReward column is
        // 15001_999. The check reads that value back through the table config to prove the
        // downloaded file was loaded.
        const string sign = "id\tDay\tType\tReward\tSpareReward\tFirstReward\tCycleReward\n1\t1\t15001\t50\t0\t15001_999\t15001_50\n";
        // info.txt answers version 2, and the list's Size equals the file body's length.
        ServingResources(new Dictionary<string, string>
        {
            { "/info.txt", "2" },
            { "/Assets.xml", SignList(sign.Length) },
            { "/Bytes/Sign.bytes", sign },
        }, () =>
        {
            Assert.Equal(sign, File.ReadAllText(Path.Combine(Application.persistentDataPath, "Bytes/Sign.bytes")));
            Assert.Equal("15001_999", GameSettings.DMMSignCfg.GetData(1).firstReward);
        });
    }

    [Fact]
    public void AVersionListThatFailsToDownload_LeavesTheNewerVersionUnsaved_SoTheNextStartChecksAgain() => GameTest.Run(VersionListFails);

    private static void VersionListFails()
    {
        // Only info.txt is served, so Assets.xml answers 404 and version 2 must not be saved.
        ServingResources(new Dictionary<string, string> { { "/info.txt", "2" } }, () =>
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "info.txt"))));
    }

    [Fact]
    public void AFileThatFailsToDownload_IsNotWrittenIntoTheDataFolder_AndTheNewerVersionStaysUnsaved() => GameTest.Run(FileFails);

    private static void FileFails()
    {
        // The list names Sign.bytes with Size 10, but the file itself answers 404.
        ServingResources(new Dictionary<string, string> { { "/info.txt", "2" }, { "/Assets.xml", SignList(10) } }, () =>
        {
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "Bytes/Sign.bytes")));
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "info.txt")));
        });
    }

    private static string SignList(int size)
    {
        // One entry under Bytes, holding the file name, version 2 and the given size.
        return "<Assets><Bytes><File Name=\"Sign.bytes\" Version=\"2\" Size=\"" + size + "\"/></Bytes></Assets>";
    }

    // Starts the game against a resource server that serves these files and answers 404 for any
    // other, and checks the data folder once the tables have loaded.
    private static void ServingResources(Dictionary<string, string> files, System.Action check)
    {
        var listener = new HttpListener();
        // The port follows the millisecond counter, e.g. a count of 5432100 gives 18000 + 100 =
        // 18100.
        int port = 18000 + System.Environment.TickCount % 1000;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Stop makes the blocked GetContext throw, which ends the serving thread.
                try { context = listener.GetContext(); } catch (HttpListenerException) { return; }
                string body;
                // For a path not in the dictionary, TryGetValue leaves body null, so the 404 goes
                // out with an empty body.
                context.Response.StatusCode = files.TryGetValue(context.Request.Url.AbsolutePath, out body) ? 200 : 404;
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        try
        {
            Program.Start();
            // Points the game's resource downloads at the local listener.
            HotUpdateCfg.ServerABBase = "http://127.0.0.1:" + port + "/";
            Assert.True(EngineLoop.RunUntil(() => GameSettings.CloudDataLoaded, 20));
            check();
        }
        finally
        {
            // Runs even when an assertion fails, so the port is freed and the files a download
            // wrote don't stay in the data folder, which is on disk and shared by later runs.
            listener.Stop();
            foreach (string file in new[] { "info.txt", "Assets.xml", "Bytes/Sign.bytes" })
                File.Delete(Path.Combine(Application.persistentDataPath, file));
        }
    }
}

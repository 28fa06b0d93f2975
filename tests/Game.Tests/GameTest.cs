using System;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// A test of a job from the game's start. The game keeps much of its state in statics, as a Unity app does
// for its whole run, so each job runs in an app domain of its own: a fresh engine, game and server stand-in,
// as if the app had just been launched. The server runs in the same domain on 127.0.0.1, and the setting
// points the game at it.
public static class GameTest
{
    public static Server Server;

    public static void Run(CrossAppDomainDelegate job)
    {
        // A job plays against the real clock, AI players included: a run that fails is played once more
        // from a fresh start, and the job fails when both runs do.
        string failure = RunOnce(job);
        if (failure != null)
        {
            Console.WriteLine("GameTest: first run failed, playing again: " + failure);
            failure = RunOnce(job);
        }
        // Assertion exceptions don't cross app domains: the job's failure comes back as its text.
        if (failure != null)
            throw new Xunit.Sdk.XunitException(failure);
    }

    private static string RunOnce(CrossAppDomainDelegate job)
    {
        AppDomain domain = AppDomain.CreateDomain("game", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            domain.DoCallBack(Launch);
            domain.SetData("job", job);
            domain.DoCallBack(RunJob);
            return (string)domain.GetData("failure");
        }
        finally
        {
            domain.DoCallBack(Stop);
            AppDomain.Unload(domain);
        }
    }

    private static void RunJob()
    {
        try
        {
            ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("job"))();
        }
        catch (Exception e)
        {
            AppDomain.CurrentDomain.SetData("failure", e.ToString());
        }
    }

    private static void Launch()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("cloud_config_url_value", "127.0.0.1");
        Server = new Server();
        Server.Start();
    }

    private static void Stop()
    {
        // The sockets' threads end before their domain goes, as when the app quits.
        MMOGameSocketThread_Login.Instance.destroy();
        MMOGameSocketThread_MatchMaking.Instance.destroy();
        MMOGameSocketThread_GamePlay.Instance.destroy();
        Server.Stop();
        EngineLoop.Reset();
    }

    /// <summary>The device's user as the server knows it after a first play: named, tutorial done.</summary>
    public static UserState ReturningUser(string nickname)
    {
        UserState user = Server.FindOrCreate(com.unity3d.player.UnityPlayer.currentActivity.getUserId(string.Empty));
        user.Profile.nickname = nickname;
        user.Profile.isNewUser = false;
        user.Profile.userStatistics.guideStep = 21;
        return user;
    }

    /// <summary>Starts the game and waits until the main menu shows, logged in, with the loading screen gone.</summary>
    public static void StartToMainMenu()
    {
        Program.Start();
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance() != null && UIMgr.GetInstance().MainPanel.activeInHierarchy
            && Label("UI Root/MainPanel/money/moneyNum") != "" && !GL.isHideLoading, 30), "the main menu never showed");
    }

    public static string Label(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }
}

using System.IO;
using com.dorsavik.protobuf;
using UnityEngine;
using Xunit;
using UserState = GameServerStandIn.UserState;

// Chat, barrage and voice in a quick-match round (the server stand-in fills the room with AI players).
public class ChatTests
{
    private const string Chat = "UI Root/ChatPanel";

    [Fact]
    public void AChatLine_ComesBackAsARow_AndAsABarrageCommentInTheSendersStyle_AtTheSetAlpha() => GameTest.Run(ChatsInARound);

    private static void ChatsInARound()
    {
        UserState me = GameTest.ReturningUser("Tester");
        me.Profile.userBarrage.usingId = 170002;
        PlayerPrefs.SetFloat("_barrage", 0.5f);
        StartARound();

        EngineLoop.Command("type " + Chat + "/inputfield/msg hello");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(Chat + "/ChatScroll/0/message") == "[[ffffff]Tester[-]]:hello", 5));
        const string barrage = Chat + "/BarrageScroll/itemBase(Clone)";
        Assert.Equal("[[ffffff]Tester[-]]:hello", GameTest.Label(barrage + "/item"));
        Assert.Equal(0.5f, GameObject.Find(barrage + "/item").GetComponent<UILabel>().color.a);
        Assert.Equal("6", GameObject.Find(barrage + "/ch-danmu/bg").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void AVoiceMessage_IsRecordedAndSentAsItsAddress_AndTheReceivedOneIsPlayedNotShownAsText() => GameTest.Run(SpeaksInARound);

    private static void SpeaksInARound()
    {
        GameTest.ReturningUser("Tester");
        StartARound();
        System.DateTime start = System.DateTime.Now;
        System.Func<string[]> clips = () => System.Array.FindAll(Directory.GetFiles(Application.persistentDataPath, "*.amr"), f => File.GetLastWriteTime(f) >= start);
        try
        {
            EngineLoop.Command("tap " + Chat + "/voice");
            Assert.True(EngineLoop.RunUntil(() => GameTest.Label(Chat + "/message/speak") == "[[ffffff]Tester[-]]is speaking", 15));
            Assert.Null(GameObject.Find(Chat + "/ChatScroll/0"));
            // The recording, then the received message downloaded to be played.
            Assert.True(EngineLoop.RunUntil(() => clips().Length == 2, 5));

            EngineLoop.Command("tap " + Chat + "/mute");
            Assert.True(EngineLoop.RunUntil(() => GL.isMute && GameObject.Find(Chat + "/mute").GetComponent<UISprite>().spriteName == "close", 1));
        }
        finally
        {
            System.Array.ForEach(clips(), File.Delete);
            string voiceServer = Path.Combine(Application.persistentDataPath, "YunvaServer");
            if (Directory.Exists(voiceServer))
                Directory.Delete(voiceServer, true);
        }
    }

    [Fact]
    public void ChatIsClosedWhileWaiting_AndOpensOnceRolesAreAllotted() => GameTest.Run(OpensOnAllotment);

    private static void OpensOnAllotment()
    {
        GameTest.ReturningUser("Tester");
        GameServerStandIn.Server.Fast();
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        // The waiting countdown (3007) shows the time left.
        Assert.True(EngineLoop.RunUntil(() => !string.IsNullOrEmpty(GameTest.Label("UI Root/GamePanel/top/lefttime")), 15));
        Assert.False(GL.isOpenChat);
        Assert.True(EngineLoop.RunUntil(() => GL.isOpenChat, 15));
    }

    [Fact]
    public void AQuickMessage_ShowsTheSenderWithTheTextOfItsIdInTheInformationTable() => GameTest.Run(QuickMessage);

    private static void QuickMessage()
    {
        GameTest.StartToMainMenu();
        NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, true);
        UIMgr.GetInstance().uiChat.ShowChatMessage(new S2CChat { userName = "Bob", contentType = 1, contentId = 1 });
        Assert.Equal("Bob joined the room", GameTest.Label(Chat + "/ChatScroll/0/message"));
    }

    /// <summary>Starts a quick match from the main menu and waits until the roles are allotted.</summary>
    private static void StartARound()
    {
        GameServerStandIn.Server.Fast();
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GL.isOpenChat && UIMgr.GetInstance().ChatPanel.activeInHierarchy, 30));
    }
}

using System.Collections.Generic;
using System.Net.Sockets;
using com.dorsavik.protobuf;
using DorsaVik;
using GameServerStandIn;
using UserState = GameServerStandIn.UserState;
using UnityEngine;
using Xunit;

// Friends, invitations and shares from the main menu. The other player is a second client the test
// drives: a socket speaking the game's frame with the game's own message classes.
public class SocialTests
{
    [Fact]
    public void AnApplicationAgreedInTheFriendsPanel_MakesAFriend_ShownOnlineWhenItLogsIn() => GameTest.Run(Friends);

    private static void Friends()
    {
        UserState me = GameTest.ReturningUser("Tester");
        UserState bob = Other("Bob");
        me.Applies.Add(bob.Key);
        GameTest.StartToMainMenu();

        EngineLoop.Command("tap UI Root/MainPanel/FriendMessage");
        const string apply = "UI Root/SocialFriendsPanel/ApplyList/Grid/itemBase(Clone)";
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(apply + "/friendName") == "Bob", 5));
        EngineLoop.Command("tap " + apply + "/agree");
        const string row = "UI Root/SocialFriendsPanel/FriendList/Grid/itemBase(Clone)";
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(row + "/friendName") == "Bob", 5));
        Assert.Contains(bob.Key, me.Friends);
        Assert.Null(GameObject.Find(row + "/online"));

        LogIn(bob);
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(row + "/online") != null, 5));
        Assert.Equal("Bob", GameTest.Label("UI Root/MainPanel/FriendMessageDialog/Content/friendName"));
    }

    /// <summary>Another named user the server knows.</summary>
    private static UserState Other(string nickname)
    {
        UserState user = GameTest.Server.FindOrCreate(nickname + "-device");
        user.Profile.nickname = nickname;
        return user;
    }

    /// <summary>The other user's client: logged in on the lobby port; what it receives, by id.</summary>
    private static Dictionary<int, byte[]> LogIn(UserState user)
    {
        var received = new Dictionary<int, byte[]>();
        var link = new Link(GameTest.Server, new TcpClient("127.0.0.1", Server.LobbyPort));
        link.Start((l, id, body) => { lock (received) received[id] = body; });
        link.Send((int)ProtocolEnum.C2S_Login, new C2SLogin { userId = user.UserId, versionCode = 1 });
        Assert.True(EngineLoop.RunUntil(() => user.Lobby != null, 5));
        return received;
    }
}

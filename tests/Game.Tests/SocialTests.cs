using System.Collections.Generic;
using System.Linq;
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
    public void AFriendsApplication_PutOffMarksTheButton_AgreedInThePanelShowsTheFriend_OnlineWhileLoggedIn_UntilDeleted() => GameTest.Run(Friends);

    private static void Friends()
    {
        UserState me = GameTest.ReturningUser("Tester");
        UserState bob = Other("Bob");
        GameTest.StartToMainMenu();
        Link bobClient = LogIn(bob);
        // Bob's add-friend request, addressed to the tester's key, reaches the game as a live
        // application.
        bobClient.Send((int)ProtocolEnum.C2S_Add_Friend, new C2SAddFriend { friendId = me.Key });

        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/FriendMessageDialog/Content/friendName") == "Bob", 5));
        EngineLoop.Command("tap UI Root/MainPanel/FriendMessageDialog/Content/close");
        // Closing the dialog leaves the red dot on the friend-message button, so the application
        // is still pending.
        Assert.NotNull(GameObject.Find("UI Root/MainPanel/FriendMessage/red"));

        EngineLoop.Command("tap UI Root/MainPanel/FriendMessage");
        const string apply = "UI Root/SocialFriendsPanel/ApplyList/Grid/itemBase(Clone)";
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(apply + "/friendName") == "Bob", 5));
        EngineLoop.Command("tap " + apply + "/agree");
        const string row = "UI Root/SocialFriendsPanel/FriendList/Grid/itemBase(Clone)";
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(row + "/friendName") == "Bob" && GameObject.Find(row + "/online") != null, 5));
        // Agreeing in the panel updates the server's friend list as well as the row.
        Assert.Contains(bob.Key, me.Friends);
        // Extra run time lets any duplicate row appear before the counts confirm one friend and no
        // remaining application.
        EngineLoop.RunFor(0.5f);
        Assert.Equal(1, Rows("FriendList"));
        Assert.Equal(0, Rows("ApplyList"));

        bobClient.Close();
        // Closing Bob's socket removes the online marker; logging him in again restores it without
        // reopening the panel.
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(row + "/online") == null, 5));
        LogIn(bob);
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(row + "/online") != null, 5));

        EngineLoop.Command("tap " + row + "/delete");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(row) == null, 5));
        // Deleting removes the friendship on Bob's side too, not only in the tester's list.
        Assert.DoesNotContain(me.Key, bob.Friends);
        // The search by Bob's key still finds him after the friendship has been deleted.
        EngineLoop.Command("type UI Root/SocialFriendsPanel/Search/input " + bob.Key);
        EngineLoop.Command("tap UI Root/SocialFriendsPanel/Search/searchBtn");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/SocialFriendsPanel/Search/result/friendName") == "Bob", 5));
    }

    [Fact]
    public void CreatingARoomWithAFriendSelected_SendsItTheInvitation() => GameTest.Run(Invites);

    private static void Invites()
    {
        UserState me = GameTest.ReturningUser("Tester");
        UserState bob = Friend(me, "Bob");
        // Only the latest message body per id is kept, which is enough to detect and read one
        // invitation.
        var bobGets = new Dictionary<int, byte[]>();
        LogIn(bob, bobGets);
        GameTest.StartToMainMenu();

        EngineLoop.Command("tap UI Root/MainPanel/customGame");
        EngineLoop.Command("type UI Root/RoomPanel/JoinRoom/room/password 1234");
        EngineLoop.Command("tap UI Root/RoomPanel/JoinRoom/joinRoom");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/RoomPanel/CreateRoom") != null, 5));
        EngineLoop.Command("tap UI Root/RoomPanel/CreateRoom/FriendList/creatRoom");

        // Reads under the same lock the receive callback in LogIn takes when it stores messages.
        Assert.True(EngineLoop.RunUntil(() => { lock (bobGets) return bobGets.ContainsKey((int)ProtocolEnum.S2C_InvitFriends); }, 5));
        var invite = Server.Read<S2CInviteFriends>(bobGets[(int)ProtocolEnum.S2C_InvitFriends]);
        Assert.Equal("Tester", invite.friend.friendName);
        // The invitation's roomId is a code the server maps to a room the tester has already
        // joined.
        Assert.Contains(me, GameTest.Server.RoomByCode(invite.roomId).Members);
    }

    [Fact]
    public void AFriendsInvitation_ShowsItsDialog_AndAcceptingJoinsThatRoom() => GameTest.Run(Invited);

    private static void Invited()
    {
        UserState me = GameTest.ReturningUser("Tester");
        UserState bob = Friend(me, "Bob");
        Link bobClient = LogIn(bob);
        GameTest.StartToMainMenu();
        // Bob creates room 5678 before inviting, so accepting has a room to join.
        bobClient.Send((int)ProtocolEnum.C2S_createOrJoinRoom, new C2SCreatOrJoinRoom { roomId = "5678" });
        var invite = new C2SInviteFriends { fightServer = GameTest.Server.GameAddress, roomId = "5678", ratioType = 1 };
        invite.friends.Add(new PBFriend { friendId = me.Key, friendName = "Tester" });
        bobClient.Send((int)ProtocolEnum.C2S_InvitFriends, invite);

        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/MainPanel/FriendMessageDialog") != null, 5));
        Assert.Equal("Bob", GameTest.Label("UI Root/MainPanel/FriendMessageDialog/Content/friendName"));
        EngineLoop.Command("tap UI Root/MainPanel/FriendMessageDialog/Content/ConfirmBtn");

        // Joining is confirmed by the game panel becoming active, with a limit of 10 rather than
        // 5.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().GamePanel.activeSelf, 10));
        Assert.Contains(me, GameTest.Server.RoomByCode("5678").Members);
    }

    [Fact]
    public void Shares_AreCountedByTheServer_AndTheCountsComeBack() => GameTest.Run(Shares);

    private static void Shares()
    {
        UserState me = GameTest.ReturningUser("Tester");

        // The shop's character-slot share card (1021), shown as the host has a chat app to share to.
        ShopTests.OpenTab("skin");
        EngineLoop.Command("tap UI Root/ShopPanel/skinPanel/role/2/select");
        Assert.True(EngineLoop.RunUntil(() => me.Profile.userExtra.isBuySkinShare, 5));
        // Nothing in the game calls the main-screen and Facebook shares; their replies are counted.
        User.Local.MainShare();
        // Worked number: the skin-slot share counted once and MainShare once more, so both the
        // total and today's count are 2.
        Assert.True(EngineLoop.RunUntil(() => GL.shareTotal == 2 && GL.shareToday == 2, 5));
        User.Local.FacebookShare();
        Assert.True(EngineLoop.RunUntil(() => GL.facebookShare == 1, 5));
    }

    [Fact]
    public void TheMainMenusWeChatShare_ShowsInChinese_AndATapLogsItsEvent() => GameTest.Run(WeChatShare);

    private static void WeChatShare()
    {
        GameTest.ReturningUser("Tester");
        // The language is set before the main menu starts, so the Chinese share button and event
        // name are used.
        GL.Language = 1;
        GameTest.StartToMainMenu();
        System.IO.StringWriter output = new System.IO.StringWriter();
        // Console output is captured because the analytics event is checked only through its log
        // line.
        System.Console.SetOut(output);
        EngineLoop.Command("tap UI Root/MainPanel/shareWechat");
        Assert.Contains("TalkingData: OnEvent IOS分享", output.ToString());
    }

    /// <summary>The rows a list of the friends panel shows.</summary>
    private static int Rows(string list)
    {
        // Counts transforms named itemBase(Clone) anywhere under the list's Grid, so one per
        // listed entry.
        return GameObject.Find("UI Root/SocialFriendsPanel/" + list + "/Grid").GetComponentsInChildren<Transform>().Count(t => t.name == "itemBase(Clone)");
    }

    /// <summary>Another named user the server knows.</summary>
    private static UserState Other(string nickname)
    {
        // The server user is looked up by nickname + "-device", and the nickname is then set on
        // its profile.
        UserState user = GameTest.Server.FindOrCreate(nickname + "-device");
        user.Profile.nickname = nickname;
        return user;
    }

    private static UserState Friend(UserState me, string nickname)
    {
        // The friendship is written into both users' lists on the server, before either client
        // logs in.
        UserState friend = Other(nickname);
        me.Friends.Add(friend.Key);
        friend.Friends.Add(me.Key);
        return friend;
    }

    /// <summary>The other user's client, logged in on the lobby port; what it receives goes by id into received.</summary>
    private static Link LogIn(UserState user, Dictionary<int, byte[]> received = null)
    {
        // A missing dictionary is replaced with an empty one, so the receive callback always has
        // something to lock and fill.
        received = received ?? new Dictionary<int, byte[]>();
        var link = new Link(GameTest.Server, new TcpClient("127.0.0.1", Server.LobbyPort));
        link.Start((l, id, body) => { lock (received) received[id] = body; });
        link.Send((int)ProtocolEnum.C2S_Login, new C2SLogin { userId = user.UserId, versionCode = 1 });
        // Returns only after the server has attached a lobby session to the user, so later sends
        // come from a logged-in user.
        Assert.True(EngineLoop.RunUntil(() => user.Lobby != null, 5));
        return link;
    }
}

// Stand-in for the game's lobby server: friends (by primary key), custom rooms created and joined by code,
// room invitations, shares and the Facebook binding.
using System;
using System.Collections.Generic;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    public partial class Server
    {
        /// <summary>Daily task type counted by a share.</summary>
        private const int ShareTask = 6;

        private void RegisterFriends(Register on)
        {
            on(ProtocolEnum.C2S_Add_Friend, AddFriend);
            on(ProtocolEnum.C2S_Add_Friend_Reply, AddFriendReply);
            on(ProtocolEnum.C2S_Del_Friend, DelFriend);
            on(ProtocolEnum.C2S_Search_Friend, SearchFriend);
            on(ProtocolEnum.C2S_Refresh_Friend, (link, user, body) => link.Send((int)ProtocolEnum.S2C_Friend_Update, FriendLists(user)));
            on(ProtocolEnum.C2S_InvitFriends, InviteFriends);
            on(ProtocolEnum.C2S_createOrJoinRoom, CreateOrJoinRoom);
            on(ProtocolEnum.C2S_JoinRoom, JoinRoom);
            on(ProtocolEnum.C2S_ShareChat, ShareChat);
            on(ProtocolEnum.C2S_Share_Req, Share);
            on(ProtocolEnum.C2S_FACEBOOK_SHARE, FacebookShare);
            on(ProtocolEnum.C2S_BIND_FACEBOOK, (link, user, body) => user.Profile.faceBookId = Read<C2SBindFacebook>(body).faceBookId);
            on(ProtocolEnum.C2S_UNBOUND_FACEBOOK, (link, user, body) => user.Profile.faceBookId = "");
            on(ProtocolEnum.C2S_INVITE_FACEBOOK, InviteFacebook);
        }

        /// <summary>A user as a friend row: status 2 online, 1 offline.</summary>
        private static PBFriend AsFriend(UserState user)
        {
            return new PBFriend { friendId = user.Key, friendName = user.Profile.nickname, status = user.Lobby != null ? 2 : 1 };
        }

        private PBUserFriendUpdate FriendLists(UserState user)
        {
            var lists = new PBUserFriendUpdate();
            foreach (string key in user.Friends)
                lists.friendList.Add(AsFriend(UserByKey(key)));
            foreach (string key in user.Applies)
                lists.applyList.Add(AsFriend(UserByKey(key)));
            return lists;
        }

        private void SendFriendLists(UserState user)
        {
            if (user.Lobby != null)
                user.Lobby.Send((int)ProtocolEnum.S2C_Friend_Update, FriendLists(user));
        }

        /// <summary>Asks another user (not already a friend) to be a friend; they see it in their apply list.</summary>
        private void AddFriend(Link link, UserState user, byte[] body)
        {
            var other = UserByKey(Read<C2SAddFriend>(body).friendId);
            if (other != null && other != user && !user.Friends.Contains(other.Key) && !other.Applies.Contains(user.Key))
            {
                other.Applies.Add(user.Key);
                SendFriendLists(other);
            }
            link.Send((int)ProtocolEnum.S2C_Add_Friend_RET, null);
        }

        private void AddFriendReply(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SAddFriendReply>(body);
            var other = UserByKey(request.friendId);
            if (user.Applies.Remove(request.friendId) && request.isAgree && other != null && !user.Friends.Contains(other.Key))
            {
                user.Friends.Add(other.Key);
                other.Friends.Add(user.Key);
                other.Applies.Remove(user.Key);
                SendFriendLists(other);
            }
            SendFriendLists(user);
            link.Send((int)ProtocolEnum.S2C_Add_Friend_Reply, new S2CAddFriendReply());
        }

        private void DelFriend(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SAddFriend>(body);
            var other = UserByKey(request.friendId);
            if (user.Friends.Remove(request.friendId) && other != null)
            {
                other.Friends.Remove(user.Key);
                SendFriendLists(other);
            }
            link.Send((int)ProtocolEnum.S2C_Del_Friend_RET, request);
        }

        /// <summary>The user with that primary key; an empty row when there is none.</summary>
        private void SearchFriend(Link link, UserState user, byte[] body)
        {
            var other = UserByKey(Read<C2SAddFriend>(body).friendId);
            link.Send((int)ProtocolEnum.S2C_Search_Friend_RET, other != null ? AsFriend(other) : new PBFriend());
        }

        /// <summary>Each invited friend online gets the invitation (1204) on their lobby link.</summary>
        private void InviteFriends(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SInviteFriends>(body);
            foreach (var invited in request.friends)
            {
                var other = UserByKey(invited.friendId);
                if (other != null && other.Lobby != null && user.Friends.Contains(other.Key))
                    other.Lobby.Send((int)ProtocolEnum.S2C_InvitFriends, new S2CInviteFriends { friend = AsFriend(user), fightServer = request.fightServer, roomId = request.roomId });
            }
        }

        private static void Enter(Room room, UserState user)
        {
            if (!room.Members.Contains(user))
                room.Members.Add(user);
        }

        /// <summary>Creates the room of that code (or enters it if it exists); the reply is the gameplay
        /// address and the room's id.</summary>
        private void CreateOrJoinRoom(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SCreatOrJoinRoom>(body);
            var room = RoomByCode(request.roomId) ?? CreateRoom(request.roomId, request.isContainAi);
            Enter(room, user);
            link.Send((int)ProtocolEnum.S2C_createOrJoinRoom, new S2CCreatOrJoinRoom { fightServer = GameAddress, roomId = room.Id });
        }

        /// <summary>Enters the room of that code; "-1" as the address when there is none.</summary>
        private void JoinRoom(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SCreatOrJoinRoom>(body);
            var room = RoomByCode(request.roomId);
            if (room != null)
                Enter(room, user);
            link.Send((int)ProtocolEnum.S2C_JoinRoom, room != null
                ? new S2CCreatOrJoinRoom { fightServer = GameAddress, roomId = room.Id }
                : new S2CCreatOrJoinRoom { fightServer = "-1", roomId = request.roomId });
        }

        /// <summary>A chat-app share; kind 0 (the character-slot share) marks the skin share as done.</summary>
        private void ShareChat(Link link, UserState user, byte[] body)
        {
            if (Read<C2SChatShare>(body).type == 0)
                user.Profile.userExtra.isBuySkinShare = true;
            CountShare(user);
        }

        private void CountShare(UserState user)
        {
            user.SharesToday++;
            user.SharesTotal++;
            Progress(user, ShareTask);
        }

        /// <summary>A share from the main screen; no gold table exists, so the reply counts the shares
        /// (total, today).</summary>
        private void Share(Link link, UserState user, byte[] body)
        {
            CountShare(user);
            link.Send((int)ProtocolEnum.S2C_Share_Reponse, new S2CShareResponse { shareGlodCount = user.SharesTotal, todayShareGlod = user.SharesToday });
        }

        private void FacebookShare(Link link, UserState user, byte[] body)
        {
            CountShare(user);
            link.Send((int)ProtocolEnum.S2C_FACEBOOK_SHARE, new S2CFaceBookShare { count = ++user.Profile.userShare.facebookCount });
        }

        private void InviteFacebook(Link link, UserState user, byte[] body)
        {
            var invite = user.Profile.userInvite;
            invite.inviteInfos.Add(new PBInviteInfo { id = Read<C2SInviteFacebook>(body).faceBookId });
            link.Send((int)ProtocolEnum.S2C_INVITE_CHANGE, invite);
        }
    }
}

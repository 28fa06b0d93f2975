using com.dorsavik.protobuf;

/// <summary>
/// A friend's room invite that was put off, with the time it was kept.
/// </summary>
public class InviteFriendsInfo
{
    public S2CInviteFriends invite;
    public float time;

    public InviteFriendsInfo(S2CInviteFriends invite, float time)
    {
        this.invite = invite;
        this.time = time;
    }
}

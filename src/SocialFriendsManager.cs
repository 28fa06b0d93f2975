using System.Collections.Generic;
using UnityEngine;
using com.dorsavik.protobuf;

/// <summary>
/// The friends panel ("SocialFriendsPanel"): one row per friend of User.Local.friendsUpdate
/// (name, "online" shown for status 2, a delete button), one row per applicant (agree and refuse),
/// and the last search result (User.Local.searchFriend, with an add button). RefreshFriendLists
/// redraws the rows from those lists; the server's friend messages call it. Opening the panel asks
/// the server for the lists again. showRed marks the friends button while a declined application or
/// invite is waiting.
/// </summary>
public class SocialFriendsManager : MonoBehaviour
{
    public static SocialFriendsManager Instance;
    public static bool showRed = false;

    private List<GameObject> friendRows = new List<GameObject>();
    private List<GameObject> applyRows = new List<GameObject>();

    void Awake()
    {
        UIEventListener.Get(transform.Find("close").gameObject).onClick = (go) => gameObject.SetActive(false);
        UIEventListener.Get(transform.Find("Search/searchBtn").gameObject).onClick = (go) =>
        {
            string id = transform.Find("Search/input").GetComponent<UIInput>().value;
            if (!string.IsNullOrEmpty(id))
            {
                User.Local.SearchFriend(id);
            }
        };
        UIEventListener.Get(transform.Find("Search/result/add").gameObject).onClick = (go) =>
        {
            if (User.Local.searchFriend != null)
            {
                User.Local.AddFriend(User.Local.searchFriend.friendId);
            }
        };
    }

    void OnEnable()
    {
        RefreshFriendLists();
        User.Local.RefreshFriend();
    }

    public void RefreshFriendLists()
    {
        FillRows(friendRows, "FriendList", User.Local.friendsUpdate.friendList, (row, friend) =>
        {
            row.transform.Find("online").gameObject.SetActive(friend.status == 2);
            UIEventListener.Get(row.transform.Find("delete").gameObject).onClick = (go) => User.Local.DelFriend(friend.friendId);
        });
        FillRows(applyRows, "ApplyList", User.Local.friendsUpdate.applyList, (row, friend) =>
        {
            UIEventListener.Get(row.transform.Find("agree").gameObject).onClick = (go) => User.Local.AddFriendReply(friend.friendId, true);
            UIEventListener.Get(row.transform.Find("refuse").gameObject).onClick = (go) => User.Local.AddFriendReply(friend.friendId, false);
        });

        GameObject result = transform.Find("Search/result").gameObject;
        result.SetActive(User.Local.searchFriend != null);
        if (User.Local.searchFriend != null)
        {
            result.transform.Find("friendName").GetComponent<UILabel>().text = User.Local.searchFriend.friendName;
        }
    }

    /// <summary>
    /// Reuses the rows already made, adds copies of list/itemBase under list/Grid for the rest and
    /// removes the rows left over; "list/NoItems" shows while the list is empty.
    /// </summary>
    private void FillRows(List<GameObject> rows, string list, List<PBFriend> friends, System.Action<GameObject, PBFriend> bind)
    {
        GameObject grid = transform.Find(list + "/Grid").gameObject;
        GameObject itemBase = transform.Find(list + "/itemBase").gameObject;
        itemBase.SetActive(false);
        for (int i = 0; i < friends.Count; i++)
        {
            if (i == rows.Count)
            {
                GameObject row = NGUITools.AddChild(grid, itemBase);
                row.SetActive(true);
                rows.Add(row);
            }
            rows[i].transform.Find("friendName").GetComponent<UILabel>().text = friends[i].friendName;
            bind(rows[i], friends[i]);
        }
        for (int i = rows.Count - 1; i >= friends.Count; i--)
        {
            rows[i].SetActive(false);
            Destroy(rows[i]);
            rows.RemoveAt(i);
        }
        transform.Find(list + "/NoItems").gameObject.SetActive(friends.Count == 0);
        grid.GetComponent<UIGrid>().Reposition();
    }
}

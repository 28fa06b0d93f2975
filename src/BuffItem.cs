/*
 * A pickup item on the map, set up through InitData with a PBBuffPosition. Each frame it uses the
 * DMMBuffCfg style to decide whether the local player's role may pick it. It asks for a pickup
 * once when the player comes within 1 unit, and it spins unless its buff is 140012. The object is
 * destroyed only when PickItemEvent, subscribed in Start, reports this item's id.
 */
using UnityEngine;
using com.dorsavik.protobuf;

public class BuffItem : MonoBehaviour 
{
    public PBBuffPosition buffData;
    private bool canPick = false;
    private bool isNear = false;

    public void InitData(PBBuffPosition data)
    {
        this.buffData = data;
    }

	// Use this for initialization
	void Start () 
	{
        GameCtrlManager.PickItemEvent.AddListener(PickItemAction);
	}
	
	// Update is called once per frame
	void Update () 
	{
        // The item can be picked when style equals playerRoleType, or when style is 3 and the role
        // is not 0. For example, style 3 with role 0 cannot pick, and style 1 with role 1 can.
        if (GameCtrlManager.Instance.playerRoleType == GameSettings.DMMBuffCfg.GetData(buffData.buffId).style || (GameSettings.DMMBuffCfg.GetData(buffData.buffId).style == 3 && GameCtrlManager.Instance.playerRoleType != 0))
        {
            canPick = true;
        }
        else
        {
            canPick = false;
        }

        // Pickup is also blocked if the local user is missing from UsersDict or is invisible.
        if (!User.Local.UsersDict.ContainsKey(User.Local.PrimaryKey) || User.Local.UsersDict[User.Local.PrimaryKey].invisible)
        {
            canPick = false;
        }
		if (buffData.buffId == 140012)
		{
			// For buff 140012, a search teammate with roleType 2 within 1 unit triggers a pickup
			// on its own behalf. isNear is set for any teammate that comes close, so only the
			// first approach sends a request.
			for (int i = 0; i < GameCtrlManager.Instance.SearchTeamMates.Count; i++)
			{
                if (GameCtrlManager.Instance.SearchTeamMates[i]
					&& Vector3.Distance(this.transform.position, GameCtrlManager.Instance.SearchTeamMates[i].transform.position) <= 1 && !isNear)
				{
                    if (GameCtrlManager.Instance.SearchTeamMates[i].GetComponent<CharacterPlayer>().AIData.role.roleType == 2)
                    {
                        User.Local.PickUpDropItem(GameCtrlManager.Instance.SearchTeamMates[i].GetComponent<CharacterPlayer>().AIData.id, buffData.id, null);
                    }
					isNear = true;
				}
			}
		}

        #region 拾取道具 playerRoleType  //0 猎人 1 仓鼠
        if (canPick && !GameCtrlManager.Instance.playerIsDeath && GameCtrlManager.Instance.realityPlayerObj)
        {
			if (Vector3.Distance(this.transform.position, GameCtrlManager.Instance.realityPlayerObj.transform.position) <= 1)
            {
				// isNear stops a request being sent every frame while the player stands on the
				// item. Moving out of the 1-unit range clears it.
				if (!isNear)
				{
                    User.Local.PickUpDropItem(User.Local.PrimaryKey, buffData.id, null);
					isNear = true;
				}
            }
            else
            {
                isNear = false;
            }
        }
        #endregion
		if (buffData.buffId != 140012)
		{
			this.transform.Rotate(0, 25 * Time.deltaTime, 0, Space.Self);
		}
	}

    #region 拾取道具后消失
    public void PickItemAction(string userId, string buffId)
    {
        // The item's id is compared as a string, and userId is not used.
        if (buffId.Equals(buffData.id.ToString()))
        {
            Destroy(this.gameObject);
        }
    }
    #endregion
}

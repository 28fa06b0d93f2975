/*
 * Builds a two-column player board of hiders and seekers. Awake caches the "hider" and "seeker"
 * rows as hidden templates, so ShowPlayerInfo needs Awake to have run first. Each call of
 * ShowPlayerInfo destroys the rows from its previous call and clones one row per player of each
 * role in User.Local.InfoUsers. It then fills in name, colour, status and own-player marker, and
 * stacks each column downward from its template. It ends by setting the map sprite and name from
 * GL.mapID.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInfo : MonoBehaviour {
    //追捕者
    private GameObject seeker;
	//隐藏者
	private GameObject hider;
    //地图
    private UISprite map;
    //地图名字
    private UILabel mapName;
    //隐藏者和追捕者的提示
    private UILabel titleTip;
    //List的追捕者
    private List<GameObject> policeman = new List<GameObject>();
    //List的隐藏者
    private List<GameObject> gangster = new List<GameObject>();
    //两玩家之间的间距
    private int distance = 25;

	void Awake()
	{
		// These two children are only templates: they stay hidden, and the shown rows are clones
		// placed relative to the templates' local positions.
		seeker = transform.Find ("seeker").gameObject;
		hider = transform.Find ("hider").gameObject;
		map = transform.Find ("map").GetComponent<UISprite> ();
		mapName = transform.Find ("mapName").GetComponent<UILabel> ();
		titleTip = transform.Find ("text/2").GetComponent<UILabel> ();
		seeker.SetActive (false);
		hider.SetActive (false);
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
    //名字的颜色
    public Color NameColor(int id) 
	{
		// Channels start at 0, so a colorId with no config entry gives black; each config value is
		// divided by 255f, e.g. 255 becomes 1.0 and 51 becomes 0.2.
		float r = 0,g=0,b = 0;
        if (GameSettings.DMMColorCfg.GetData(id) != null)
        {
            r = GameSettings.DMMColorCfg.GetData(id).r / 255f;
            g = GameSettings.DMMColorCfg.GetData(id).g / 255f;
            b = GameSettings.DMMColorCfg.GetData(id).b / 255f;
        }
		return new Color(r,g,b);
	}
    //显示玩家信息
    public void ShowPlayerInfo()
   	{
        //是冰冻模式用“玩家状态”，其他模式用“存活时间”
        if (GL.Language == 1)
        {
            // A Language value of 1 selects the Chinese texts here and below; any other value gets
            // the English ones.
            if (GameCtrlManager.gameMode == GameMode.Freezing) 
		    {
				titleTip.text = "玩家状态";
			}
			else{
				titleTip.text = "存活时间";
		    }
        }
		else 
		{
            if (GameCtrlManager.gameMode == GameMode.Freezing) 
			{
				titleTip.text = "Gamer Status";
			}
			else 
			{
				titleTip.text = "Live Time";
			}
		}
		//清除隐藏者列表
		for (int i=0; i<gangster.Count; i++) 
		{
			// Rows from the previous call are destroyed and both lists cleared before rebuilding,
			// so repeated calls don't pile up duplicate rows.
			GameObject.Destroy(gangster[i].gameObject);
		}
		//清除追捕者列表
		for(int j=0;j<policeman.Count;j++)
		{
			GameObject.Destroy(policeman[j].gameObject);
		}
		policeman.Clear ();
		gangster.Clear ();
        //遍历游戏玩家人数
        for (int i = 0; i < User.Local.InfoUsers.Count; i++) 
		{
			hider.gameObject.SetActive(false);
            //角色类型是隐藏者类型
            if (User.Local.InfoUsers [i].role.roleType == (int)GameRoleType.hiderType) 
			{
				// Each clone goes under the template's parent with the template's scale so it
				// renders beside it; its position is set later in the layout loop.
				GameObject obj = GameObject.Instantiate(hider.gameObject);
				obj.transform.parent = hider.transform.parent;
				obj.transform.localScale = hider.transform.localScale;
                //AI的类型
				if(User.Local.InfoUsers [i].ai.aiType == (int)AIType.NotAI)
				{
					obj.transform.Find("name").GetComponent<UILabel>().text = string.Empty + User.Local.InfoUsers[i].userInfo.nickName;
				}
				else {
					obj.transform.Find("name").GetComponent<UILabel>().text = string.Empty + User.Local.InfoUsers[i].userInfo.nickName;
				}
                //是冰冻模式
                if (GameCtrlManager.gameMode == GameMode.Freezing) 
				{
                    //是否死亡
					obj.transform.Find ("frozen").gameObject.SetActive (User.Local.InfoUsers [i].isDeath);
					// In freezing mode a dead hider shows the "frozen" marker, otherwise the
					// "death" marker; the other marker is switched off either way.
					obj.transform.Find ("death").gameObject.SetActive (false);
				}
				else {
					obj.transform.Find ("death").gameObject.SetActive (User.Local.InfoUsers [i].isDeath);
					obj.transform.Find ("frozen").gameObject.SetActive(false);
				}
				obj.transform.Find ("name").GetComponent<UILabel> ().color = NameColor (User.Local.InfoUsers [i].userInfo.colorId);
                //是否死亡
                if (User.Local.InfoUsers [i].isDeath) 
				{
                    //是否是冰冻模式
                    if (GameCtrlManager.gameMode == GameMode.Freezing) 
					{
						if (GL.Language == 1)
						{
							obj.transform.Find("second").GetComponent<UILabel>().text = "冰冻";
						}
						else {
							obj.transform.Find("second").GetComponent<UILabel>().text = "Frozen";
						}
					}
					else {
						// Outside freezing mode a dead hider shows its recorded second value; a
						// living hider shows a playing status instead.
						obj.transform.Find("second").GetComponent<UILabel>().text = string.Empty+ User.Local.InfoUsers[i].second;
					}
				}
				else {
					if(GL.Language == 1)
					{
						obj.transform.Find("second").GetComponent<UILabel>().text = "游戏中";
					}
					else {
						obj.transform.Find("second").GetComponent<UILabel>().text = "Playing";
					}
				}
				// The "my" marker appears only on the row whose userId equals the local user's
				// PrimaryKey.
				obj.transform.Find ("my").gameObject.SetActive (User.Local.InfoUsers [i].userInfo.userId == User.Local.PrimaryKey);
				// The template is inactive, so the clone starts inactive and is switched on only
				// once its fields are filled.
				obj.SetActive(true);
				gangster.Add(obj);
			}
		}
        //开始布局
        for (int k = 0; k < gangster.Count; k++) 
		{
			// Rows follow InfoUsers order: row k keeps the template's x and z and sits distance*k
			// lower, e.g. k=2 is 50 units below; even rows (k=0, 2, ...) show the "black" stripe.
			gangster[k].transform.localPosition = new Vector3(hider.transform.localPosition.x,hider.transform.localPosition.y-distance*k,hider.transform.localPosition.z);
			gangster[k].transform.Find("black").gameObject.SetActive(k%2==0);
		}
        //遍历游戏玩家人数
        for(int i=0;i<User.Local.InfoUsers.Count;i++)
		{
			seeker.gameObject.SetActive(false);
            //玩家是追捕者
            if (User.Local.InfoUsers[i].role.roleType == (int)GameRoleType.seekerType) 
			{
				GameObject obj = GameObject.Instantiate(seeker.gameObject);
				obj.transform.parent = seeker.transform.parent;
				obj.transform.localScale = seeker.transform.localScale;
				if(User.Local.InfoUsers[i].ai.aiType == (int)AIType.NotAI)
				{
					obj.transform.Find("name").GetComponent<UILabel>().text = string.Empty+ User.Local.InfoUsers[i].userInfo.nickName;
				}
				else {
					obj.transform.Find("name").GetComponent<UILabel>().text = string.Empty + User.Local.InfoUsers[i].userInfo.nickName;
				}
				// Seeker rows have no frozen handling: the death marker follows isDeath in every
				// mode, and the "second" label shows killNum.
				obj.transform.Find ("death").gameObject.SetActive (User.Local.InfoUsers [i].isDeath);
				obj.transform.Find ("second").GetComponent<UILabel> ().text = string.Empty+ User.Local.InfoUsers[i].killNum;
				obj.transform.Find ("name").GetComponent<UILabel> ().color = NameColor (User.Local.InfoUsers [i].userInfo.colorId);
				obj.transform.Find ("my").gameObject.SetActive (User.Local.InfoUsers [i].userInfo.userId == User.Local.PrimaryKey);
				obj.SetActive(true);
				policeman.Add(obj);
			}
		}
        //排序
        for (int k = 0; k < policeman.Count; k++)  
		{
			// Same layout as the hider column but starting from the seeker template, so the two
			// columns are placed independently.
			policeman[k].transform.localPosition = new Vector3(seeker.transform.localPosition.x,seeker.transform.localPosition.y - distance*k,seeker.transform.localPosition.z);
			policeman[k].transform.Find("black").gameObject.SetActive(k%2==0);
		}
		// The sprite is looked up by the map id's string form, so sprite names in the atlas must
		// match the ids.
		map.spriteName = GL.mapID.ToString();
		mapName.text = GL.GetMapName(GL.mapID);
	}
}

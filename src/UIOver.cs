/*
 * Shows the end-of-round result for the local player. The panel closes itself on confirm or when
 * User.Local reports a change to the game-over state. ShowOverInfo finds the local user in
 * AllUsers and fills either the hider block or the seeker block, depending on role, with text in
 * the current language.
 */
using UnityEngine;

public class UIOver : MonoBehaviour
{
	private GameObject hider;
	private GameObject seeker;
	private UILabel hiderName;
	private UILabel hiderTime;
	private UILabel hiderMoney;
	private UILabel seekerName;
	private UILabel seekerTime;
	private UILabel seekerMoney;
	private GameObject confirm;

	void Awake ()
	{
		hider = transform.Find ("hider").gameObject;
		hiderName = transform.Find ("hider/name").GetComponent<UILabel> ();
		hiderTime = transform.Find ("hider/time").GetComponent<UILabel> ();
		hiderMoney = transform.Find ("hider/money").GetComponent<UILabel> ();
		seeker = transform.Find ("seeker").gameObject;
		seekerName = transform.Find ("seeker/name").GetComponent<UILabel> ();
		seekerTime = transform.Find ("seeker/time").GetComponent<UILabel> ();
		seekerMoney = transform.Find ("seeker/money").GetComponent<UILabel> ();
		confirm = transform.Find ("confirm").gameObject;
		
		UIEventListener.Get (confirm).onClick = CloseObj;
	}

	void Start ()
	{
		// The handler is subscribed in Start and removed in OnDestroy, so the event stops calling
		// into this panel once it is destroyed.
		User.Local.GameOverChanged += CloseOver;
	}

	void OnDestroy ()
	{
		User.Local.GameOverChanged -= CloseOver;
	}

	void Update ()
	{
	
	}

	/// <summary>
	/// info means seconds survived for roleType 1 and hiders caught for roleType 2. Any other role
	/// leaves both blocks as they were. For example, info 45 gives a hider line of 45 seconds, and
	/// glod 20 shows as X20.
	/// </summary>
	public void ShowOverInfo (int info , int glod , string name)
	{
		for (int i = 0; i < User.Local.AllUsers.Count; i++)
		{
			if (User.Local.AllUsers [i].userInfo.userId == User.Local.PrimaryKey)
			{
				if (User.Local.AllUsers [i].role.roleType == 1)
				{
					hider.SetActive (true);
					seeker.SetActive (false);
					if (GL.Language == (int)Language.Chinese)
					{
						// [000000] and [81b525] are NGUI color tags closed by [-], so the name and
						// the count stand out in color.
						hiderName.text = "[000000]你被[-][81b525]"+ name +"[-][000000]找到了！[-]";
						hiderTime.text = "[000000]本局比赛共存活[-][81b525]" +  info.ToString()+ "[-][000000]秒[-]";
					}
					else
					{
						hiderName.text = "[000000]You are caught by [-][81b525]"+ name +"[-]";
						hiderTime.text = "[000000]Live for[-][81b525]" +  info.ToString()+ "[-][000000]S,this game.[-]";
					}
				
					hiderMoney.text = "X"+ glod;
				}
				else if (User.Local.AllUsers [i].role.roleType == 2)
				{
					hider.SetActive (false);
					seeker.SetActive (true);

					if (GL.Language == (int)Language.Chinese)
					{
						seekerName.text = "[000000]你的体力耗尽了！[-]";
						seekerTime.text = "[000000]本局比赛共抓到[-][81b525]" + info.ToString() + "[-][000000]躲躲[-]";
					}
					else
					{
						seekerName.text = "[000000]You are dead！[-]";
						seekerTime.text = "[000000]Total caught [-][81b525]" + info.ToString() + "[-][000000] hides this game[-]";
					}

					seekerMoney.text = "X"+ glod ;
				}
			}
		}
		
		
	}

	void CloseObj (GameObject go)
	{

		gameObject.SetActive (false);
	}

	void CloseOver ()
	{ 
		if (gameObject.activeSelf)
		{
			gameObject.SetActive (false);
		}
		
	}
}

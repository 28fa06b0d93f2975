/*
 * Hides the guide panel when its "close" child is clicked, running a guide check, clearing the
 * control mask and reporting mission completion on the way.
 */
using UnityEngine;

public class UIGuide : MonoBehaviour {

	private GameObject close;

	void Awake() {

		close = transform.Find ("close").gameObject;
		UIEventListener.Get (close).onClick = this.ClosePanel;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ClosePanel(GameObject go)
	{
		// The guide check runs only while the gameplay connection is up and the login connection
		// is down.
		if(MessageProcesser_GamePlay.Instance.isConnected && (!MessageProcesser_Login.Instance.isConnected))
		{
			User.Local.GuideCheck (null);
		}
		if (GameCtrlManager.Instance != null) {
				GameCtrlManager.Instance.ETCControl.SetMaskUGUI (false);
		}
		this.gameObject.SetActive (false);
		if (!User.Local.IsTeach) {
			if (GL.isUseTD)
			{
				TDGAMission.OnCompleted("新手引导-引导界面");
			}
			
		}
	}

	void OnEnable()
	{
		MM.ShowAds360(); 

	}
}

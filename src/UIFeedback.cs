/*
 * Clicking the confirm child hides this whole panel. The first child stays hidden until InitData
 * shows it, and it is shown only when the local user's feedBackCount is zero.
 */
using UnityEngine;
public class UIFeedback : MonoBehaviour
{
    GameObject confirm;
    GameObject first;
    void Awake()
    {
        confirm = transform.Find("confirm").gameObject;
        UIEventListener.Get(confirm).onClick = Confirm;
        first = transform.Find("first").gameObject;
        first.SetActive(false);
    }
    void Start()
    {

    }
    void Update()
    {

    }
    void Confirm(GameObject go)
    {
        gameObject.SetActive(false);
    }
    public void InitData()
    {
        first.SetActive(User.Local.UserStatistics.feedBackCount == 0);
    }
}

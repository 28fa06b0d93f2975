/*
 * Shows notices in a scrolled grid, with one page dot per notice and a white dot marking the
 * current one. InitNotice places the dots once. The current dot and the arrow visibility are
 * recomputed every frame from the public static index, which this class only resets to 0.
 */
using UnityEngine;

public class UINotice : MonoBehaviour {
    GameObject close;
    GameObject rightSlide;
    GameObject leftSlide;
    GameObject contentItem;
    GameObject pagePrefab;
    Transform grid;
    Transform pages;
    int startPosition;
    GameObject currentPage;

    public static int index;
    ChangeScrollView changeView;

    void Awake() {
        close = transform.Find("close").gameObject;
        rightSlide = transform.Find("right").gameObject;
        leftSlide = transform.Find("left").gameObject;
        contentItem = transform.Find("text").gameObject;
        grid = transform.Find("Content/Grid");
        pages = transform.Find("pages");
        pagePrefab = transform.Find("pages/pagePrefab").gameObject;
        changeView = grid.parent.GetComponent<ChangeScrollView>();
        UIEventListener.Get(rightSlide).onClick = OnClickRight;
        UIEventListener.Get(leftSlide).onClick = OnClickLeft;
        UIEventListener.Get(close).onClick = OnClose;
    }

	// Use this for initialization
	void Start () {
        InitNotice();
	}

    public void InitNotice() {
        int count = User.Local.Notice.Count;      //  公告数量
        // Centers dots spaced 40 apart: 3 notices give a width of 80 and a start of -40, so the
        // dots sit at -40, 0 and 40. With no notices the width is -40 and the start is 20.
        int width1 = (count - 1) * 40;
        startPosition = -width1 >> 1;
        index = 0;
        if (count > 0) {
            for (int i = 0; i < count; i++) {
                GameObject notice = GameObject.Instantiate(contentItem) as GameObject;
                notice.SetActive(true);
                notice.transform.SetParent(grid);
                notice.transform.localPosition = Vector3.zero;
                notice.transform.localScale = Vector3.one;
                notice.GetComponent<UILabel>().text = User.Local.Notice[i].content;
                notice.transform.Find("title").GetComponent<UILabel>().text = User.Local.Notice[i].title;

                GameObject page = GameObject.Instantiate(pagePrefab) as GameObject;
                page.SetActive(true);
                page.transform.SetParent(pages);
                page.transform.localScale = Vector3.one;
                page.transform.localPosition = new Vector3(startPosition + i * 40, 0, 0);
            }
        }
        grid.GetComponent<UIGrid>().Reposition();
        grid.parent.GetComponent<UIScrollView>().ResetPosition();
        // The marker is one extra dot, tinted white and made after the loop; SetCurrentPagePos
        // moves it onto the dot for index each frame.
        currentPage = Instantiate(pagePrefab) as GameObject;
        currentPage.SetActive(true);
        currentPage.GetComponent<UISprite>().color = Color.white;
        SetCurrentPagePos();
    }

    void Update() {
        SetCurrentPagePos();
        ShowSlideButton();
    }

    void SetCurrentPagePos() {
            currentPage.transform.SetParent(pages);
            currentPage.transform.localScale = Vector3.one;
            currentPage.transform.localPosition = new Vector3(startPosition + index * 40, 0, 0);
    }

    /// <summary>
    /// The arrow handlers only forward to ChangeScrollView and play a sound; neither changes index
    /// here.
    /// </summary>
    void OnClickRight(GameObject go) {
        changeView.ShowLeft();
        if (AudioManger.Instance != null) {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false);
        }
    }

    void OnClickLeft(GameObject go) {
        changeView.ShowRight();
        if (AudioManger.Instance != null) {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false);
        }
    }

    void OnClose(GameObject go) {
        gameObject.SetActive(false);
        if (AudioManger.Instance != null) {
            AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.closeUI);
        }
    }

    void ShowSlideButton() {
        if (index == 0) {
            leftSlide.SetActive(false);
        } else {
            leftSlide.SetActive(true);
        }
        // The right arrow hides at the last notice and also when there are none, since then Count
        // - 1 is -1 and never equals index.
        if (index == (User.Local.Notice.Count - 1)|| User.Local.Notice.Count == 0) {
            rightSlide.SetActive(false);
        } else {
            rightSlide.SetActive(true);
        }
    }

}

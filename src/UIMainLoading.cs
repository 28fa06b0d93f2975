/*
 * Drives a loading screen. Start begins an asynchronous load of the "Game" scene with activation
 * held back, and every Update moves a displayed percentage toward the load's reported progress.
 * The bar climbs by 2 while it is behind the load, then creeps by 1 up to a cap of 99. At 99 it
 * shows or hides the update panel, may let the scene activate, and raises GL.isFirstChange for
 * other code. Awake also picks the localization language and publishes the disconnect and
 * reconnect panels through static fields.
 */
using UnityEngine;
using System.Collections;
using ULib;

using UnityEngine.SceneManagement;
public class UIMainLoading : MonoBehaviour
{
    private AsyncOperation async;
    private UILabel progressValue; 
    private int lastProgress = 0;
    private int progress;
    private GameObject value;
    private GameObject obj;
    private GameObject bg;
    private Vector3 oldpos;
    private GameObject UpdatePanel;
    public static GameObject reConnect;
    /// <summary>
    /// These static handles let other scripts reach the panels, as UIReLogin does when it shrinks
    /// DisconPanel. They stay null until this Awake has run.
    /// </summary>
    public static GameObject DisconPanel;
    public static GameObject ReconnectPanel;
    private UILabel text;
    private string enterSceneName = "Game";
    private void Awake()
    {
        DisconPanel = transform.Find("DisconPanel").gameObject;
        ReconnectPanel = transform.Find("ReconnectPanel").gameObject;
        bg = transform.Find("mainBg").gameObject;
        if (GL.Language == (int)Language.English)
            Localization.language = "English";
        else
            Localization.language = "Chinese";
        progressValue = transform.Find("progress/progress").GetComponent<UILabel>();
        value = transform.Find("progress/Slider").gameObject;
        UpdatePanel = transform.Find("UpdatePanel").gameObject;
        reConnect = transform.Find("DisconPanel").gameObject;
        text = transform.Find("progress/text").GetComponent<UILabel>();
    }
    private void handleProgress()
    {

        // loading and change scene
        if ( async == null)
            return;

        // With allowSceneActivation off, Unity reports progress no higher than 0.9, so this value
        // stops at 90 and the creep below carries the bar to 99. Trace from 0: the bar goes 2, 4,
        // and so on up to 90. At 90, progress equals lastProgress, so it becomes 91, then 92 on
        // the next frame, and it sticks at 99.
        int percentage = (int)(async.progress * 100);

        if (progress < percentage)
            progress+=2;

        if (progress == lastProgress)
        {
            progress++;
            progress = progress <= 99 ? progress : 99;
        }

        if (progress > 90)
        {
            text.gameObject.SetActive(true);
        }

        // Activation only happens once the bar has reached 99 and GL.isChangeScene is set, and no
        // update prompt holds it; until then the loaded scene waits.
        if (progress >= 99)
        {
            UpdatePanel.SetActive(GL.isUpdate);
            if (GL.isChangeScene && !GL.isUpdate)
            {
                async.allowSceneActivation = true; 
            }
            
            // This is set on every frame spent at 99. UIMgr watches the flag to hide its own
            // loading panel.
            GL.isFirstChange = true;
        }

        lastProgress = progress;

        progressValue.text = progress + "%";
        value.GetComponent<UISlider>().value = progress * 0.01f;
    }
    //------------------------------------------------------------------
    private void Update()
    {

        // loading and change scene
        handleProgress();
    }

    //-------------------------------------------------------------------
    private void Start()
    {
        //start async
        StartCoroutine(loadScene());
    }

    //-------------------------------------------------------------------
    IEnumerator loadScene()
    {
        async = SceneManager.LoadSceneAsync(enterSceneName);
        async.allowSceneActivation = false;
        yield return async;
    }
}

/*
 * Drives the in-game chat panel. It sends typed text through User.Local, shows each incoming
 * S2CChat as a row in a scrollable grid, and also shows text messages as barrage items that move
 * across the screen. Voice chat goes through the YunvaIM SDK. A coroutine records for a fixed
 * countdown, and the stop callback uploads the file and sends its URL as a chat message.
 * UpdateChatVoice downloads other players' voice, plays it and passes its recognized text back
 * into ShowChatMessage. Awake must run before the other members because it looks up the child
 * objects they use, and GL holds the shared mute, recording and language flags.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using YunvaIM;
using Entity;
using com.dorsavik.protobuf;

public class UIChat : MonoBehaviour
{
    //发送按钮
    private GameObject send = null;

    /// <summary>
    /// Chat rows in the order they were created. ShowChatMessage destroys the oldest row once the
    /// count reaches 20, so at most 19 remain after each call.
    /// </summary>
    public List<GameObject> chatMessageItems = new List<GameObject>();
    private UIScrollView chatScroll = null;
    /// <summary>
    /// Template row, kept hidden. ShowChatMessage turns it on only while cloning it, so each clone
    /// starts out active.
    /// </summary>
    private GameObject cloneItem = null;

    private GameObject previousItem = null;
    private UILabel chatArea = null;
    /// <summary>
    /// Used as the GameObject name of each new chat row. The shown code only ever increments it.
    /// </summary>
    private int currentMessageId = 0;

    private UIInput msg = null;

    //静音
    private GameObject mute = null;
    //小喇叭
    private GameObject voice = null;
    //麦克风
    private GameObject mike = null;

    private UILabel text = null;
    private GameObject message = null;

    private UILabel speak = null;

    //弹幕流水线
    private GameObject barrageClone = null;
    /// <summary>
    /// Every barrage clone created. Only InitBarrage destroys and removes them.
    /// </summary>
    public List<GameObject> barrageItems = new List<GameObject>();

    /// <summary>
    /// Path handed to RecordStartRequest. The file that gets uploaded comes from the stop response
    /// (recordPath) instead.
    /// </summary>
    private string filePath = string.Empty; //本地录音文件路径

    private string recordPath = string.Empty;   // 录音本地路径
    private string recordUrlPath = string.Empty;    // 录音云端URL路径

    //横屏时的语音按钮
    private GameObject voiceBig = null;
    private GameObject sendBig = null;

    /// <summary>
    /// 竖屏输入框
    /// </summary>
    private UIInput bigmsg = null;

    void Awake()
    {
        send = transform.Find("send").gameObject;

        chatScroll = transform.Find("ChatScroll").GetComponent<UIScrollView>();

        cloneItem = transform.Find("ChatScroll/item").gameObject;
        // Hidden so the template itself never shows up as a chat line.
        cloneItem.SetActive(false);

        msg = transform.Find("inputfield/msg").GetComponent<UIInput>();

        //横屏输入
        bigmsg = transform.Find("maskPanel/sendBig/msg").GetComponent<UIInput>();

        //静音按钮
        mute = transform.Find("mute").gameObject;
        UIEventListener.Get(mute).onClick = CloseVoice;


        //S小喇叭按钮
        voice = transform.Find("voice").gameObject;
        UIEventListener.Get(voice).onClick = RecordVoice;

        //他人录音标识
        speak = transform.Find("message/speak").GetComponent<UILabel>();

        //录音标识
        mike = transform.parent.Find("GamePanel/mike").gameObject;
        // mike and text are looked up under the parent's GamePanel, so this panel must be a
        // sibling of GamePanel.
        text = transform.parent.Find("GamePanel/mike/text").GetComponent<UILabel>();

        message = transform.Find("message").gameObject;
        message.SetActive(false);
        mike.SetActive(false);

        //弹幕流水线
        barrageClone = transform.Find("BarrageScroll/itemBase").gameObject;
        barrageClone.SetActive(false);


        //横屏ui
        sendBig = transform.Find("maskPanel/sendBig").gameObject;
        //横屏语音按钮
        voiceBig = transform.Find("maskPanel/voiceBig").gameObject;
        // Both voice buttons go to RecordVoice. Extra clicks during a recording do nothing because
        // StartRecording checks GL.isRecording.
        UIEventListener.Get(voiceBig).onClick = RecordVoice;
        sendBig.SetActive(true);
        voiceBig.SetActive(true);
        
    }

    void Start()
    {
        // Handlers are added here and removed in OnDestroy.
        User.Local.ChatMessageChanged += ShowChatMessage;
        User.Local.ActionChatVoice += UpdateChatVoice;
    }

    /// <summary>
    /// Unsubscribing stops User.Local from calling into this panel's destroyed Unity objects.
    /// </summary>
    void OnDestroy()
    {
        User.Local.ChatMessageChanged -= ShowChatMessage;
        User.Local.ActionChatVoice -= UpdateChatVoice;
    }

    /// <summary>
    /// The mute sprite is refreshed every frame, so a change to GL.isMute made anywhere shows up
    /// here.
    /// </summary>
    void Update()
    {
        ShowVoice();

        // Pressing Q builds a local text message from this object's name and color id 1, filters
        // it through UIMinGan.ReplaceMinGan and shows it without sending anything to the server.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            S2CChat s2cchattest = new S2CChat();
            s2cchattest.contentType = 0;
            s2cchattest.userName = this.name;
            s2cchattest.nameColor = 1;
            s2cchattest.chatContent = UIMinGan.ReplaceMinGan("傻逼");
            s2cchattest.contentId = 0; 
            ShowChatMessage(s2cchattest);
        }
    }

    public void SendChatMessage(GameObject go)
    {
        // The button sound is skipped when there is no AudioManger instance.
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
        }
        // Empty input shows a toast and sends nothing.
        if (string.IsNullOrEmpty(msg.value))
        {
            Helper.ToastShow("05016");
            return;
        }

        msg.Submit();

        // The text is passed before the field is cleared, so clearing it afterwards does not
        // change what gets sent. SendMessageSuccess clears msg again when the reply arrives.
        User.Local.SendChatMessage(msg.value, SendMessageSuccess);

        msg.value = string.Empty;
        msg.GetComponent<UILabel>().text = string.Empty;
    }

    /// <summary>
    /// 信息发送
    /// </summary>
    public void SendRetrunMessage()
    {
        // Works like SendChatMessage but plays no button sound.
        if (string.IsNullOrEmpty(msg.value))
        {
            Helper.ToastShow("05016");
            return;
        }

        msg.Submit();

        User.Local.SendChatMessage(msg.value, SendMessageSuccess);

        msg.value = string.Empty;
        msg.GetComponent<UILabel>().text = string.Empty;
    }

    /// <summary>
    /// 横屏信息发送
    /// </summary>
    public void SendBigRetrunMessage()
    {
        // Landscape variant. SendMessageSuccess clears only msg, so bigmsg is emptied only by the
        // lines at the end of this method.
        if (string.IsNullOrEmpty(bigmsg.value))
        {
            Helper.ToastShow("05016");
            return;
        }

        bigmsg.Submit();

        User.Local.SendChatMessage(bigmsg.value, SendMessageSuccess);

        bigmsg.value = string.Empty;
        bigmsg.GetComponent<UILabel>().text = string.Empty;
    }

    /// <summary>
    /// Adds one chat row for the message. When contentType is 0 it also adds a moving barrage item.
    /// The row list is capped, but the barrage list grows until InitBarrage runs.
    /// </summary>
    public void ShowChatMessage(S2CChat data)
    {
        cloneItem.SetActive(true);
        GameObject item = null;
        item = NGUITools.AddChild(cloneItem.transform.parent.gameObject, cloneItem);
        item.name = currentMessageId + string.Empty;

        // contentType 0 is free text, shown as the color-tagged name plus the content. Any other
        // type looks up contentId in DMMInformationCfg, appends its Chinese text to the user name
        // when GL.Language is 1 and its English text otherwise, and colors the line (1, 248/255,
        // 0).
        if (data.contentType == 0)
        {
            item.transform.FindChild("message").GetComponent<UILabel>().text = "[" + GetNameColor(data.userName, data.nameColor) + "]:" + data.chatContent;
        }
        else
        {
            //判定语言
            if (GL.Language == 1)
            {
                item.transform.FindChild("message").GetComponent<UILabel>().text = data.userName + GameSettings.DMMInformationCfg.GetData(data.contentId).chinese;
            }
            else
            {
                item.transform.FindChild("message").GetComponent<UILabel>().text = data.userName + GameSettings.DMMInformationCfg.GetData(data.contentId).english;
            }
            item.transform.FindChild("message").GetComponent<UILabel>().color = new Color(255f / 255, 248f / 255, 0f / 255);

        }
        currentMessageId++;
        chatMessageItems.Add(item);
        cloneItem.SetActive(false);
        // The grid is repositioned first so the scroll view resets against the new layout.
        cloneItem.transform.parent.GetComponent<UIGrid>().Reposition();
        // 刷新聊天滚动框
        cloneItem.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        // Example: adding the 20th row makes Count 20, so row 0 is destroyed and 19 remain.
        if (chatMessageItems.Count >= 20)
        {
            Destroy(chatMessageItems[0]);
            chatMessageItems.RemoveAt(0);
        }

        //弹幕流水线
        if (data.contentType == 0)
        {
            // The template is activated only while cloning, as with the chat row.
            barrageClone.SetActive(true);
            GameObject barrageItem = null;
            // The item starts at x 360 with a random y. Integer Random.Range excludes its maximum,
            // so y falls between 50 and 199.
            barrageItem = NGUITools.AddChild(barrageClone.transform.parent.gameObject, barrageClone);

            //改变弹幕位置
            barrageItem.transform.localPosition = new Vector3(360, UnityEngine.Random.Range(50, 200), barrageItem.transform.localPosition.z);

            barrageItem.transform.Find("item").GetComponent<UILabel>().text = "[" + GetNameColor(data.userName, data.nameColor) + "]:" + data.chatContent;

            // The skin object is shown only when the sender is in UsersDict with a nonzero
            // barrageId. Its background is sized to the label's width plus 200.
            if (User.Local.UsersDict != null && User.Local.UsersDict.Keys.Count > 0 && User.Local.UsersDict.ContainsKey(data.userId) && User.Local.UsersDict[data.userId].userInfo.barrageId != 0)
            {
                barrageItem.transform.Find("ch-danmu").gameObject.SetActive(true);
                barrageItem.transform.Find("ch-danmu/bg").GetComponent<UISprite>().width = (int)(NGUIMath.CalculateRelativeWidgetBounds(barrageItem.transform.Find("item"), true).size.x + 200f);

                // barrageId 170001, 170002 and 170003 choose sprites "5", "6" and "7". Any other
                // nonzero id keeps the template's sprite.
                if (User.Local.UsersDict[data.userId].userInfo.barrageId == 170001)
                {
                    barrageItem.transform.Find("ch-danmu/bg").GetComponent<UISprite>().spriteName = "5";
                }
                else if (User.Local.UsersDict[data.userId].userInfo.barrageId == 170002)
                {
                    barrageItem.transform.Find("ch-danmu/bg").GetComponent<UISprite>().spriteName = "6";
                }
                else if (User.Local.UsersDict[data.userId].userInfo.barrageId == 170003)
                {
                    barrageItem.transform.Find("ch-danmu/bg").GetComponent<UISprite>().spriteName = "7";
                }
            }
            else
            {
                barrageItem.transform.Find("ch-danmu").gameObject.SetActive(false);
            }

            // The local user's own lines are yellow and everyone else's are white. Both use
            // GL.Barrage as alpha.
            if (data.userName == User.Local.NickName)
            {
                barrageItem.transform.Find("item").GetComponent<UILabel>().color = new Color(255f / 255, 248f / 255, 0f / 255, GL.Barrage);
            }
            else
            {
                barrageItem.transform.Find("item").GetComponent<UILabel>().color = new Color(255f / 255, 255f / 255, 255f / 255, GL.Barrage);
            }

            // Movement is left to MoveObject at speed 120, and the item stays in barrageItems
            // until InitBarrage destroys it.
            barrageItem.AddComponent<MoveObject>();
            barrageItem.GetComponent<MoveObject>().speed = 120;
            barrageItems.Add(barrageItem);
            barrageClone.SetActive(false);
        }
    }

    // 聊天请求返回
    public void SendMessageSuccess()
    {
        msg.value = string.Empty;
        msg.GetComponent<UILabel>().text = string.Empty;
    }

    /// <summary>
    /// Returns black when DMMColorCfg has no entry for id. Otherwise each 0–255 channel is scaled,
    /// for example r 255 becomes 1.0.
    /// </summary>
    public Color NameColor(int id)
    {
        float r = 0;
        float g = 0;
        float b = 0;
        if (GameSettings.DMMColorCfg.GetData(id) != null)
        {
            r = GameSettings.DMMColorCfg.GetData(id).r / 255.0f;
            g = GameSettings.DMMColorCfg.GetData(id).g / 255.0f;
            b = GameSettings.DMMColorCfg.GetData(id).b / 255.0f;
        }
        return new Color(r, g, b);
    }

    public void InitChat()
    {
        InitBarrage();
    }
    /// <summary>
    /// Destroys every barrage item and empties the list. Chat rows are left alone.
    /// </summary>
    public void InitBarrage()
    {
        //弹幕清理
        if (barrageItems.Count >= 0)
        {
            for (int i = 0; i < barrageItems.Count; i++)
            {

                Destroy(barrageItems[i]);

            }
        }
        barrageItems.Clear();

    }
    


    /// <summary>
    /// Builds an NGUI color tag from the entry's rr, gg and bb strings and closes it with [-], so
    /// only the name is colored.
    /// </summary>
    public string GetNameColor(string name, int id)
    {
        return "[" + GameSettings.DMMColorCfg.GetData(id).rr + GameSettings.DMMColorCfg.GetData(id).gg + GameSettings.DMMColorCfg.GetData(id).bb + "]" + name + "[-]";
    }

    //录制语音
    public void RecordVoice(GameObject go)
    {
        // With time 5, StartRecording's loop runs for 5, 4, 3, 2, 1 and 0. The label counts down
        // from 5s to 0s and the recording lasts about six seconds.
        StartCoroutine(StartRecording(5));
    }

    //开启关闭其他语音
    void CloseVoice(GameObject go)
    {
        // Only the flag changes here. Update redraws the mute sprite, and UpdateChatVoice checks
        // the flag before downloading.
        GL.isMute = !GL.isMute;
    }

    //关闭其他语音
    public void ShowVoice()
    {
        if (GL.isMute)
        {
            mute.GetComponent<UISprite>().spriteName = "close";
        }
        else
        {
            mute.GetComponent<UISprite>().spriteName = "open";
        }
    }

    //聊天界面UI隐藏
    public void InitUI()
    {
        // Clears GL.isRecording and hides the recording and speaker indicators. It does not stop
        // an SDK recording that is already running.
        GL.isRecording = false;
        message.SetActive(false);
        mike.SetActive(false);
        if (GL.isMute)
        {
            mute.GetComponent<UISprite>().spriteName = "close";
        }
        else
        {
            mute.GetComponent<UISprite>().spriteName = "open";
        }
    }





    //播放他人录音文件
    public void UpdateChatVoice(string VoiceDaTa, string name, int colorid, string userid)
    {
        // In the editor the method returns before it touches any UI or the SDK.
        if (Application.isEditor)
        {
            return;
        }

        // The speaker banner appears and is scheduled to hide after 5 seconds even when muted.
        // Muting skips only the download and playback.
        message.SetActive(true);
        if (GL.Language == 1)
        {
            speak.text = "[" + GetNameColor(name, colorid) + "]正在讲话";
        }
        else
        {
            speak.text = "[" + GetNameColor(name, colorid) + "]is speaking";
        }

        StartCoroutine(CloseSpeaker(5));
        //是否播放
        if (GL.isMute)
        {
            return;
        }

        // A name based on the file time keeps each download from overwriting an earlier one.
        string filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
        Debug.Log("下载语音:" + filePath);
        string ticket = DateTime.Now.ToFileTime().ToString();
        // When the download succeeds, speech recognition and playback are both started on the same
        // file. Recognized text is filtered, shown as a text message under the sender's name and
        // color, and so also appears as a barrage. A failed download is only logged.
        YunvaIM.MonoSingleton<YunvaIM.YunVaImSDK>.instance.DownLoadFileRequest(VoiceDaTa, filePath, ticket, delegate(YunvaIM.ImDownLoadFileResp data4)
        {
            if (data4.result == 0)
            {
                Debug.Log("下载成功:" + data4.filename);
                {
                    Debug.Log("语音识别");
                    DateTime beforDT = System.DateTime.Now;
                    string ticket2 = beforDT.ToFileTime().ToString();
                    //开始识别语音
                    YunvaIM.MonoSingleton<YunvaIM.YunVaImSDK>.instance.SpeechStartRequest(data4.filename, ticket2, delegate(YunvaIM.ImSpeechStopResp data3)
                    {
                        if (data3.result == 0)
                        {
                            //信息广播
                            S2CChat s2cchattest = new S2CChat();
                            s2cchattest.contentType = 0;
                            s2cchattest.userName = name;
                            s2cchattest.userId = userid;
                            s2cchattest.nameColor = colorid;
                            s2cchattest.chatContent = UIMinGan.ReplaceMinGan(data3.text);
                            s2cchattest.contentId = 0;
                            ShowChatMessage(s2cchattest);
                        }
                    });

                    //播放语音文件
                    string ticket3 = DateTime.Now.ToFileTime().ToString();
                    YunvaIM.MonoSingleton<YunvaIM.YunVaImSDK>.instance.RecordStartPlayRequest(data4.filename, string.Empty, ticket3, delegate(YunvaIM.ImRecordFinishPlayResp data2)
                    {
                        if (data2.result == 0)
                        {
                            Debug.Log("播放成功");
                        }
                        else
                        {
                            Debug.Log("播放失败");
                        }
                    });
                }
            }
            else
            {
                Debug.Log("下载失败:" + data4.msg);
            }

        });
    }

    //说话结束
    private IEnumerator CloseSpeaker(float time)
    {
        // Clears the banner after the delay given by UpdateChatVoice.
        yield return new WaitForSeconds(time);
        message.SetActive(false);
        speak.text = string.Empty;
    }


    //开始录音计时
    private IEnumerator StartRecording(float time)
    {
        // If a recording is already running, the coroutine ends at once without doing anything.
        if (!GL.isRecording)
        {
            GL.isRecording = true;
            // Background music is closed for the whole recording and reopened after the stop
            // request.
            AudioManger.Instance.CloseMusic();
            mike.SetActive(true);

            filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
            YunvaIM.MonoSingleton<YunvaIM.YunVaImSDK>.instance.RecordStartRequest(filePath, 0, string.Empty);
            while (time >= 0)
            {
                if (GL.Language == 1)
                {
                    text.text = "您正在发言(" + time + "s)";
                }
                else
                {
                    text.text = "You are speaking(" + time + "s)";
                }
                yield return new WaitForSeconds(1);
                time--;
            }
            // The flags and indicators are reset right after the request, without waiting for
            // StopRecordResponse.
            YunvaIM.MonoSingleton<YunvaIM.YunVaImSDK>.instance.RecordStopRequest(StopRecordResponse);

            GL.isRecording = false;
            mike.SetActive(false);
            AudioManger.Instance.OpenMusic();
        }

    }

    // 终止录音并返回路径
    private void StopRecordResponse(YunvaIM.ImRecordStopResp data)
    {
        // An empty path from the SDK means nothing is uploaded.
        if (!string.IsNullOrEmpty(data.strfilepath))
        {
            recordPath = data.strfilepath;
            //发送至云端
            string ticket = DateTime.Now.ToFileTime().ToString();
            // On upload result 0, the returned URL is sent as an ordinary chat message, and other
            // clients receive it as voice through UpdateChatVoice. A failed upload does nothing.
            YunvaIM.MonoSingleton<YunvaIM.YunVaImSDK>.instance.UploadFileRequest(recordPath, ticket, delegate(YunvaIM.ImUploadFileResp data1)
            {
                if (data1.result == 0)
                {
                    recordUrlPath = data1.fileurl;
                    //通知房间中的人播放语音
                    User.Local.SendChatMessage(recordUrlPath, SendVoiceSuccess);
                }
            });
        }
    }

    //上传语音成功
    public void SendVoiceSuccess()
    {

    }


    #region 横屏特殊处理

    //显示UI
    public void ShowBigUI()
    {
        // These two methods show or hide the landscape send box and voice button together.
        sendBig.SetActive(true);
        voiceBig.SetActive(true);

    }

    //隐藏UI
    public void HideBigUI()
    {
        sendBig.SetActive(false);
        voiceBig.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Searches AllUsers in order for the entry whose userId equals PrimaryKey and returns that
    /// entry's roleType, or 0 when none matches.
    /// </summary>
    public int RoleType() {
        for (int i = 0; i < User.Local.AllUsers.Count; i++) {
            if (User.Local.AllUsers[i].userInfo.userId == User.Local.PrimaryKey) {
                return User.Local.AllUsers[i].role.roleType;
            }
        }
        return 0;
    }

}

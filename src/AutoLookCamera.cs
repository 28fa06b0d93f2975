/*
 * Keeps a name plate facing a target every frame; by default the target is the main camera, set in
 * Start. SetNameText sets the name color from DMMColorCfg and the level from DMMLvCfg, and shows
 * one title child of propTitle chosen by language. It also stores the title id so ChangeLanguage
 * can later switch between the Chinese and English title prefabs. ChangeLanguage is subscribed in
 * Awake and removed in OnDestroy. Update shows or hides the whole plate depending on game state,
 * the local role and the stored type.
 */
using UnityEngine;
using com.dorsavik.protobuf;

public class AutoLookCamera : MonoBehaviour
{
    public Transform lookAtTarget;

    /// <summary>
    /// 玩家等级
    /// </summary>
    public UILabel LevelNumLabel;
    /// <summary>
    /// 玩家名称
    /// </summary>
    public UILabel NameLabel;
    public GameObject propTitle;

    private int type;

    private int lvId;

    private int m_titleId;

    void Awake()
    {
        // Subscribing in Awake means a language switch that happens before Start still reaches
        // this plate.
        User.Local.ChangeLanguage += ChangeLanguage;
    }

    /// <summary>
    /// 设置朝向目标
    /// </summary>
    /// <param name="target"></param>
    public void SetLookTargrt(Transform target)
    {
        this.lookAtTarget = target;
    }

    /// <summary>
    /// 设置玩家显示名称
    /// </summary>
    public void SetNameText(string _name, int titleId, int colorID, int lv, int type, int aiType)
    {
        NameLabel.color = NameColor(colorID);
        // Every title child is hidden first so only the new title can show.
        for (int i = 0; i < propTitle.transform.childCount; i++)
        {
            propTitle.transform.GetChild(i).gameObject.SetActive(false);
        }
        // If titleId is 0 or has no config row, all titles stay hidden and m_titleId keeps its
        // value from the previous call.
        if (titleId != 0 && GameSettings.DMMTitleCfg.GetData(titleId) != null)
        {
            m_titleId = titleId;
            // Language 1 uses prefabName, and every other value, including 3, uses
            // englishPrefabName.
            if (GL.Language == 1)
            {
                if (propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(titleId).prefabName) != null)
                {
                    propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(titleId).prefabName).gameObject.SetActive(true);
                }
            }
            else
            {
                if (propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(titleId).englishPrefabName) != null)
                {
                    propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(titleId).englishPrefabName).gameObject.SetActive(true);
                }
            }

        }

        // Both branches of the conditional add an empty string, so the label is just _name
        // whatever aiType is.
        NameLabel.text = _name + (aiType == 0 ? "" : "");
        // lv is a config key; the label shows the lv field of that row.
        LevelNumLabel.text = GameSettings.DMMLvCfg.GetData(lv).lv.ToString();
        this.lvId = lv;
        this.type = type;
    }

    private void ChangeLanguage()
    {
        // SetNameText hides every child, but this only toggles the two prefabs of the stored
        // title, turning one on and the other off.
        if (m_titleId != 0 && GameSettings.DMMTitleCfg.GetData(m_titleId) != null)
        {
            if (GL.Language == 1)
            {

                if (propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).prefabName) != null)
                {
                    propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).prefabName).gameObject.SetActive(true);
                }
                if (propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).englishPrefabName) != null)
                {
                    propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).englishPrefabName).gameObject.SetActive(false);
                }
            }
            else
            {
                if (propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).prefabName) != null)
                {
                    propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).prefabName).gameObject.SetActive(false);
                }
                if (propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).englishPrefabName) != null)
                {
                    propTitle.transform.Find(GameSettings.DMMTitleCfg.GetData(m_titleId).englishPrefabName).gameObject.SetActive(true);
                }
            }

        }
    }

    void OnDestroy()
    {
        User.Local.ChangeLanguage -= ChangeLanguage;
    }

    /// <summary>
    /// Scales 0-255 config channels to Unity's 0-1 range, so r=255, g=128, b=0 gives about (1,
    /// 0.502, 0). An unknown id gives black, and alpha is 1 from the three-argument constructor.
    /// </summary>
    public Color NameColor(int id)
    {
        float r = 0;
        float g = 0;
        float b = 0;

        if (GameSettings.DMMColorCfg.GetData(id) != null)
        {
            r = GameSettings.DMMColorCfg.GetData(id).r / 255f;
            g = GameSettings.DMMColorCfg.GetData(id).g / 255f;
            b = GameSettings.DMMColorCfg.GetData(id).b / 255f;
        }

        return new Color(r, g, b);
    }

    void Start()
    {
        // This replaces any target set through SetLookTargrt before Start ran.
        lookAtTarget = Camera.main.transform;
    }

    void Destroy()
    {
    }

    void Update()
    {
        #region 称号
        if (GameCtrlManager.Instance != null)
        {
            // During GameSearch with no real player object, the plate is forced visible. Otherwise
            // it is hidden when playerRoleType is 2 and type is 1, and no other branch shows it
            // again.
            if (GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch && !GameCtrlManager.Instance.realityPlayerObj)
            {
                this.NameLabel.gameObject.SetActive(true);
                propTitle.SetActive(true);
                LevelNumLabel.parent.gameObject.SetActive(true);
            }
            else
            {
                if (GameCtrlManager.Instance.playerRoleType == 2 && type == 1)
                {
                    NameLabel.gameObject.SetActive(false);
                    propTitle.SetActive(false);
                    LevelNumLabel.parent.gameObject.SetActive(false);
                }
            }
            // LookAt points the plate's forward axis at the target. It runs only while
            // GameCtrlManager.Instance exists.
            this.transform.LookAt(lookAtTarget, Vector3.up);
        }       
        #endregion 
    }
}

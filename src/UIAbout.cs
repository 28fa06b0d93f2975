/*
 * Fills the about panel once in Awake. The version label shows getAPKVersionName, or "1.0" when
 * that is null or empty. isHaveCheck selects one of two publisher lines and hides the "advise"
 * object when true. The "qq" row is hidden when getIsHaveQq returns false.
 */
using System;
using UnityEngine;

public class UIAbout : MonoBehaviour
{
    UILabel version;
    UILabel company;
    GameObject banshu;
    void Awake()
    {
        version = transform.Find("content/version").GetComponent<UILabel>();
        company = transform.Find("content/company").GetComponent<UILabel>();
        banshu = transform.Find("content/advise").gameObject;

        // When a version is found, getAPKVersionName is called a second time to set the label.
        if (String.IsNullOrEmpty(MM.getAPKVersionName()))
        {
            version.text = "1.0";
        }
        else
        {
            version.text = MM.getAPKVersionName();
        }

        if (MM.isHaveCheck == true)
        {
            company.text = "公司名称：远山游戏";
            banshu.SetActive(false);
        }
        else
        {
            company.text = " 发行商：青木互动";
            banshu.SetActive(true);
        }

        if (MM.getIsHaveQq(string.Empty) == false)
        {
            transform.Find("content/qq").gameObject.SetActive(false);
        }
    }
}

/*
 * Spawns effect prefabs assigned in the Inspector. Each Clone method instantiates one prefab and
 * parents it under this object, under a transform the caller passes, or nowhere, then sets its
 * position and scale. Every method except CloneHuDun and CloneZhiShiJianTou then adds an
 * EffectHelper with renderOrder 3300, a DestroyWaitSeconds whose seconds come from a constant or
 * the caller, or both. The kill and combo popups read shared values from GL. CloneJisha and
 * FrozenCloneJisha share the jishaEffect list, so only the newest kill popup is kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEffect : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned by CloneJinBi.
    /// </summary>
    public GameObject yxn_hdjb;


    //加血
    public GameObject yxn_jiaxue;

    //升级
    public GameObject yxn_sj;

    //升级奖励
    public GameObject yxn_sjjl;

    //购买成功
    public GameObject sc_gmcg;

    //铲子误操作
    public GameObject yxn_gongji;

    //误操作指示箭头
    public GameObject yxn_jiantou;

    //炸弹训练开始音效
    public GameObject yxn_boom;

    //帕鲁拉替身
    public GameObject yxn_bianshen;

    //加速效果
    public GameObject yxn_jiasu;

    /// <summary>
    /// Alternative prefab that CloneJiaSu uses when type is not 0.
    /// </summary>
    public GameObject yxn_jiasu1;

    //暴走
    public GameObject yxn_baozou;
    //暴走提示
    public GameObject yxn_baozou_TiShi;

    //死亡
    public GameObject yxn_siwang;

    //技能类型--连杀
    public GameObject yxn_liansha;
    /// <summary>
    /// Prefab for CloneLianshaEnglish; it needs the same numbered lianji_di children as
    /// yxn_liansha.
    /// </summary>
    public GameObject yxn_lianshaEnglish;

    //技能类型--击杀
    public GameObject yxn_jisha;

    //眩晕
    public GameObject yxn_xuanyun;

    //扫描
    public GameObject yxn_saomiao;

    //护盾
    public GameObject yxn_hudun;

    //影子
    public GameObject yxn_yinying;

    //解冻
    public GameObject yxn_jiedong;
    /// <summary>
    /// Holds the kill popup currently shown by CloneJisha or FrozenCloneJisha; it never keeps more
    /// than one entry.
    /// </summary>
    [HideInInspector]
    public List<GameObject> jishaEffect = new List<GameObject>();
    void Update()
    {

    }


    /// <summary>
    /// Spawns at this object's position under this object. No DestroyWaitSeconds is added, so
    /// nothing in this method ends the popup's lifetime.
    /// </summary>
    public void CloneShopSuccess()
    {
        GameObject go = Instantiate(sc_gmcg, transform.position, Quaternion.identity) as GameObject;
        // Assigning transform.parent keeps the world transform, so Unity rewrites the local scale
        // to compensate; resetting localScale to one afterwards makes the effect take on the
        // parent's scale.
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.AddComponent<EffectHelper>();
        // 3300 is the renderOrder shared by every effect here that gets an EffectHelper.
        go.GetComponent<EffectHelper>().renderOrder = 3300;
    }

    /// <summary>
    /// Unlike CloneShopSuccess, this popup also gets a DestroyWaitSeconds.
    /// </summary>
    public void CloneJinBi()
    {
        GameObject go = Instantiate(yxn_hdjb, transform.position, Quaternion.identity) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.AddComponent<EffectHelper>();
        go.GetComponent<EffectHelper>().renderOrder = 3300;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 2;
    }
    public void CloneJiaXue(GameObject go)
    {
        // Spawned at the target's position and parented to the target, so it follows the target
        // rather than this object.
        GameObject obj = Instantiate(yxn_jiaxue, go.transform.position, Quaternion.identity) as GameObject;
        obj.transform.parent = go.transform;
        obj.transform.localScale = Vector3.one;
        obj.AddComponent<EffectHelper>();
        obj.GetComponent<EffectHelper>().renderOrder = 3300;
        obj.AddComponent<DestroyWaitSeconds>();
        obj.GetComponent<DestroyWaitSeconds>().seconds = 2;
    }


    //升级特效
    public void CloneShengJi()
    {
        // Instantiated with no position; after parenting, the fixed localPosition places it in
        // this object's local space, 339.3 units left of and 338.3 above its origin.
        GameObject go = Instantiate(yxn_sj) as GameObject;
        go.transform.parent = transform;
        go.transform.localPosition = new Vector3(-339.3f, 338.3f, 0);
        go.transform.localScale = Vector3.one;
        go.AddComponent<EffectHelper>();
        go.GetComponent<EffectHelper>().renderOrder = 3300;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 2;
    }

    //升级奖励特效
    public void CloneShengJiJiangLi()
    {
        GameObject go = Instantiate(yxn_sjjl) as GameObject;
        go.transform.parent = transform;
        go.transform.localPosition = new Vector3(-205, 313, 0);
        go.transform.localScale = Vector3.one;
        go.AddComponent<EffectHelper>();
        go.GetComponent<EffectHelper>().renderOrder = 3300;
        go.AddComponent<DestroyWaitSeconds>();
        // Given 5 seconds, longer than the 2 used by the other popups here.
        go.GetComponent<DestroyWaitSeconds>().seconds = 5;
    }



    //铲子误操作
    public void CloneGongJi(Vector3 pos)
    {
        // Left unparented, so pos is a world position and the effect sits at the scene root.
        GameObject go = Instantiate(yxn_gongji) as GameObject;
        go.transform.position = pos;
        go.transform.localScale = Vector3.one;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 2;
    }

    //技能类型--眩晕
    public void CloneXuanYun(Transform trans, Vector3 pos, float time)
    {
        GameObject go = Instantiate(yxn_xuanyun) as GameObject;
        go.transform.parent = trans;
        go.transform.localPosition = pos;
        go.transform.localScale = Vector3.one;
        go.AddComponent<DestroyWaitSeconds>();
        // The caller's time sets the lifetime, so the effect's lifetime can match a duration the
        // caller tracks.
        go.GetComponent<DestroyWaitSeconds>().seconds = time;
    }


    //技能类型--扫描
    public void CloneSaoMiao(Transform trans, float time)
    {
        GameObject go = Instantiate(yxn_saomiao) as GameObject;
        go.transform.parent = trans;
        // Offset one unit along the parent's local up axis.
        go.transform.localPosition = Vector3.up;
        go.transform.localScale = Vector3.one;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = time;
    }

    //技能类型--开启护盾
    public void CloneHuDun(Transform trans, Vector3 pos)
    {
        // No DestroyWaitSeconds is added and the object is not returned, so nothing here ends its
        // lifetime; it goes when its parent is destroyed unless other code removes it.
        GameObject go = Instantiate(yxn_hudun) as GameObject;
        go.transform.parent = trans;
        go.transform.localPosition = pos;
        go.transform.localScale = Vector3.one;
    }





    //技能类型--影子
    public void CloneYinYing(Transform trans, Vector3 pos)
    {
        GameObject go = Instantiate(yxn_yinying) as GameObject;
        go.transform.parent = trans;
        go.transform.localPosition = Vector3.zero;
        // The pos argument becomes the local scale, not a position; the effect itself sits at the
        // parent's origin.
        go.transform.localScale = pos;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 5;
    }

    //箭头指示
    public GameObject CloneZhiShiJianTou(Transform parent, Vector3 pos)
    {
        GameObject go = Instantiate(yxn_jiantou) as GameObject;
        go.transform.parent = parent;
        // The world position is set after parenting, so pos is taken in world space whatever the
        // parent is.
        go.transform.position = pos;
        go.transform.localScale = Vector3.one;
        // Returned without a DestroyWaitSeconds, so the caller owns the arrow and must remove it.
        return go;
    }



    //炸弹特效
    public void CloneBoom()
    {
        GameObject go = Instantiate(yxn_boom) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 2;
    }



    //变身特效
    public void CloneBianShen(Vector3 pos)
    {
        GameObject go = Instantiate(yxn_bianshen) as GameObject;
        go.transform.parent = transform;
        go.transform.position = pos;
        go.transform.localScale = Vector3.one;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 2;
    }


    //技能类型--加速
    public void CloneJiaSu(Transform parentObj, float time, int type)
    {
        GameObject go = null;
        // A type of 0 picks yxn_jiasu; any other value picks yxn_jiasu1.
        if (type == 0)
        {
            go = Instantiate(yxn_jiasu) as GameObject;
        }
        else
        {
            go = Instantiate(yxn_jiasu1) as GameObject;
        }
        go.transform.parent = parentObj;
        go.transform.localPosition = Vector3.zero;
        // Position and rotation are zeroed to line up with the parent; scale is not reset, so the
        // effect keeps the world scale it had when parented.
        go.transform.localEulerAngles = Vector3.zero;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = time;
    }


    //暴走提示
    public void CloneBaoZouTiShi()
    {
        GameObject go = Instantiate(yxn_baozou_TiShi) as GameObject;
        go.transform.parent = transform;
        // Like the shop popup, this gets no DestroyWaitSeconds.
        go.transform.localPosition = new Vector3(-181, -1, 0);
        go.transform.localScale = Vector3.one;
        go.AddComponent<EffectHelper>();
        go.GetComponent<EffectHelper>().renderOrder = 3300;
    }

    //暴走
    public void CloneBaoZou(Transform charac)
    {
        GameObject go = Instantiate(yxn_baozou) as GameObject;
        go.transform.parent = charac;
        go.transform.localPosition = Vector3.zero;
        go.AddComponent<DestroyWaitSeconds>();
        // Stays under the character for 60 seconds unless it is removed earlier.
        go.GetComponent<DestroyWaitSeconds>().seconds = 60;
    }


    //死亡
    public void CloneSiwang(Transform charac)
    {
        GameObject go = Instantiate(yxn_siwang) as GameObject;
        // The position is copied once and the effect stays unparented, so it does not follow the
        // character afterwards.
        go.transform.position = charac.position;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 6;
    }


    //解冻
    public void CloneJieDong(Transform charac)
    {
        // An unassigned prefab makes the Unity object test false, and the method then does
        // nothing.
        if (yxn_jiedong)
        {
            GameObject go = Instantiate(yxn_jiedong) as GameObject;
            go.transform.position = charac.position;
            go.AddComponent<DestroyWaitSeconds>();
            go.GetComponent<DestroyWaitSeconds>().seconds = 3;
        }
    }

    //连杀
    public void CloneLiansha(Transform continueKill)
    {
        GameObject go = Instantiate(yxn_liansha) as GameObject;
        go.transform.parent = continueKill;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // Every child of lianji_di is hidden first, so only the one enabled below shows.
        for (int i = 0; i < go.transform.Find("lianji_di").childCount; i++)
        {
            go.transform.Find("lianji_di").transform.GetChild(i).gameObject.SetActive(false);
        }
        // Children are named by number. A GL.continueKill of 4 enables lianji_di/4, while 10 or
        // more is capped at lianji_di/9.
        if (GL.continueKill < 10)
        {
            go.transform.Find("lianji_di/" + GL.continueKill.ToString()).gameObject.SetActive(true);
        }
        else
        {
            go.transform.Find("lianji_di/9").gameObject.SetActive(true);
        }
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 3.5f;
    }

    public void CloneLianshaEnglish(Transform continueKill)
    {
        // Same flow as CloneLiansha, but built from the yxn_lianshaEnglish prefab.
        GameObject go = Instantiate(yxn_lianshaEnglish) as GameObject;
        go.transform.parent = continueKill;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        for (int i = 0; i < go.transform.Find("lianji_di").childCount; i++)
        {
            go.transform.Find("lianji_di").transform.GetChild(i).gameObject.SetActive(false);
        }
        if (GL.continueKill < 10)
        {
            go.transform.Find("lianji_di/" + GL.continueKill.ToString()).gameObject.SetActive(true);
        }
        else
        {
            go.transform.Find("lianji_di/9").gameObject.SetActive(true);
        }
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 3.5f;
    }

    public void CloneJisha(Transform tips, string seek, string hide)
    {
        // The previous popup is destroyed and the list emptied before the new one is added, so a
        // new kill popup replaces the old one immediately.
        if (jishaEffect.Count > 0)
        {
            Destroy(jishaEffect[0]);
            jishaEffect.Clear();
        }
        var go = Instantiate(yxn_jisha) as GameObject;
        jishaEffect.Add(go);
        // The combo line starts hidden and is shown below only when a combo is announced.
        go.transform.Find("continuekilltips").gameObject.SetActive(false);
        go.transform.parent = tips;
        go.transform.localScale = Vector3.one;
        // Placed 280 units below the tips parent's origin.
        go.transform.localPosition = new Vector3(0, -280, 0);
        // A GL.Language of 1 selects the Chinese text; any other value selects English.
        if (GL.Language == 1)
        {
            (go.transform.Find("killtips")).GetComponent<UILabel>().text = seek + "  抓到了  " + hide;
        }
        else
        {
            (go.transform.Find("killtips")).GetComponent<UILabel>().text = seek + "  Caught  " + hide;
        }
        // A combo is announced only for counts above 1, then GL.continueKillBroad is reset to 0 so
        // the next call does not repeat it. For example, a value of 3 shows a 3-combo line and
        // leaves 0.
        if (GL.continueKillBroad > 1)
        {
            go.transform.Find("continuekilltips").gameObject.SetActive(true);
            if (GL.Language == 1)
            {
                go.transform.Find("continuekilltips").GetComponent<UILabel>().text = seek + " 完成了一次" + GL.continueKillBroad + "连击";
            }
            else
            {
                go.transform.Find("continuekilltips").GetComponent<UILabel>().text = seek + " Done Once " + GL.continueKillBroad + "Combo";
            }
            GL.continueKillBroad = 0;
        }
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 3.5f;
    }

    public void FrozenCloneJisha(Transform tips, string hide1, string hide2)
    {
        // Shares jishaEffect with CloneJisha, so a rescue popup replaces a kill popup and the
        // reverse.
        if (jishaEffect.Count > 0)
        {
            Destroy(jishaEffect[0]);
            jishaEffect.Clear();
        }
        var go = Instantiate(yxn_jisha) as GameObject;
        jishaEffect.Add(go);
        // The combo line stays hidden here; this variant never announces a combo or touches
        // GL.continueKillBroad.
        go.transform.Find("continuekilltips").gameObject.SetActive(false);
        go.transform.parent = tips;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, -280, 0);
        if (GL.Language == 1)
        {
            (go.transform.Find("killtips")).GetComponent<UILabel>().text = hide1 + "  解救了  " + hide2;
        }
        else
        {
            (go.transform.Find("killtips")).GetComponent<UILabel>().text = hide1 + "  Saved  " + hide2;
        }
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 3.5f;
    }
    /// <summary>
    /// Prefab that CloneBaoXiang uses for id 19002; HuoDeBaoXiang_2 covers every other id.
    /// </summary>
    public GameObject HuoDeBaoXiang_1;
    public GameObject HuoDeBaoXiang_2;
    public void CloneBaoXiang(int id)
    {
        GameObject go;
        // An id of 19002 picks HuoDeBaoXiang_1; every other id picks HuoDeBaoXiang_2.
        if (id == 19002)
        {
            go = Instantiate(HuoDeBaoXiang_1, transform.position, Quaternion.identity) as GameObject;
        }

        else
        {
            go = Instantiate(HuoDeBaoXiang_2, transform.position, Quaternion.identity) as GameObject;
        }
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.AddComponent<EffectHelper>();
        go.GetComponent<EffectHelper>().renderOrder = 3300;
        go.AddComponent<DestroyWaitSeconds>();
        go.GetComponent<DestroyWaitSeconds>().seconds = 2;
    }
}

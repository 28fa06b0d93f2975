/*
 * Static helpers used across the game. They convert between Unity vectors and PBPosition messages
 * by scaling each component by 100 into integers and back, and size a CharacterController from a
 * model's renderer bounds. They also look up configured colours, refill the local user's
 * dictionary from a list, and format log prefixes and positions. The class holds no state of its
 * own: SetCharacterCtrl relies on CalculatSize and writes its result into
 * GameCtrlManager.Instance, and CopyListToDict works on User.Local.UsersDict.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.dorsavik.protobuf;
using UnityEngine;


public class CommonMethod
{
    /// <summary>
    /// 后面的数字是放大原始数据展示的，这里要先还原
    /// </summary>
    public static Vector3[] ConvertPontToPos(PBPosition position)
    {
        // A null position still returns this three-element array, so callers get three zero
        // vectors (position, direction, speed) instead of null.
        Vector3[] vect = new Vector3[3];
        float yushu = 100f;
        if (position != null)
        {
            // Each stored integer is divided by 100, so p1 = 150 becomes x = 1.5.
            vect[0] = new Vector3(position.p1 / yushu, position.p2 / yushu, position.p3 / yushu);
            vect[1] = new Vector3(position.p4 / yushu, position.p5 / yushu, position.p6 / yushu);
            vect[2] = new Vector3(position.p7 / yushu, position.p8 / yushu, position.p9 / yushu);
            return vect;
        }
        return vect;
    }

    /// <summary>
    /// 转换Pb协议中的Position  数据
    /// </summary>
    public static PBPosition ConvertPosToPont(Vector3 pos, Vector3 dir, Vector3 speed)
    {
        // Fills p1–p3 from pos, p4–p6 from dir and p7–p9 from speed. Each value is multiplied by
        // 100 and the cast truncates toward zero, so 1.239 becomes 123 and -0.005 becomes 0;
        // reading it back gives 1.23.
        PBPosition position = new PBPosition();
        int yushu = 100;
        position.p1 = (int)(pos.x * yushu);
        position.p2 = (int)(pos.y * yushu);
        position.p3 = (int)(pos.z * yushu);

        position.p4 = (int)(dir.x * yushu);
        position.p5 = (int)(dir.y * yushu);
        position.p6 = (int)(dir.z * yushu);

        position.p7 = (int)(speed.x * yushu);
        position.p8 = (int)(speed.y * yushu);
        position.p9 = (int)(speed.z * yushu);

        return position;
    }

    /// <summary>
    /// 转换Pb协议中的Position  数据
    /// </summary>
    public static PBPosition ConvertPosToPont(Vector3 pos, Vector3 dir)
    {
        // Same packing as the three-argument overload, but p7–p9 are left unset because no speed
        // is given.
        PBPosition position = new PBPosition();
        int yushu = 100;
        position.p1 = (int)(pos.x * yushu);
        position.p2 = (int)(pos.y * yushu);
        position.p3 = (int)(pos.z * yushu);
        position.p4 = (int)(dir.x * yushu);
        position.p5 = (int)(dir.y * yushu);
        position.p6 = (int)(dir.z * yushu);

        return position;
    }

    /// <summary>
    /// Averages the centres of all child renderers, then grows a zero-size box from that centre to
    /// enclose every renderer. The result is the world-space box around the whole model.
    /// </summary>
    public static Bounds CalculatSize(Transform parent)
    {
        Vector3 center = Vector3.zero;
        Renderer[] renders = parent.GetComponentsInChildren<Renderer>();
        foreach (Renderer ren in renders)
        {
            center += ren.bounds.center;
        }

        center /= parent.GetComponentsInChildren<Renderer>().Length;

        Bounds bounds = new Bounds(center, Vector3.zero);
        foreach (Renderer ren in renders)
        {
            bounds.Encapsulate(ren.bounds);

        }

        return bounds;
    }

    /// <summary>
    /// 颜色根据颜色ID返回颜色
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Color GetColorByID(int id)
    {
        // A missing config entry yields black; the three-argument Color constructor gives alpha 1.
        // Stored channels are 0–255, so r = 255 maps to 1.0.
        float colorR = 0, colorG = 0, colorB = 0;
        if (GameSettings.DMMColorCfg.GetData(id) != null)
        {
            colorR = GameSettings.DMMColorCfg.GetData(id).r / 255f;
            colorG = GameSettings.DMMColorCfg.GetData(id).g / 255f;
            colorB = GameSettings.DMMColorCfg.GetData(id).b / 255f;
        }
        return new Color(colorR, colorG, colorB);
    }


    /// <summary>
    /// 设置角色控制器参数
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="characrCtrl"></param>
    public static void SetCharacterCtrl(GameObject obj, CharacterController characrCtrl)
    {
        // Only playerRoleType 1 and 2 change the controller; any other role type leaves it as it
        // is.
        if (obj)
        {
            if (characrCtrl != null)
            {
                if (GameCtrlManager.Instance.playerRoleType == 1)
                {
                    Bounds bounds = CalculatSize(obj.transform);
                    // The step offset is zeroed before height and radius change, so an old, larger
                    // step offset is not checked against the new, possibly smaller size.
                    characrCtrl.stepOffset = 0; //初始化一下
                    characrCtrl.height = bounds.size.y;
                    //通过计算得到膨胀之后的距离
                    characrCtrl.radius = Mathf.Min(bounds.size.y / 2.1f, Mathf.Min(bounds.size.x, bounds.size.z) / 2);
                    try
                    {
                        // For the same example, tmpHeight = min(max(2.1, min(1.0, 0.6)), 0.63) =
                        // 0.63, and the step offset then becomes min(0.63, 0.3) = 0.3. In effect
                        // the step is capped at 30% of the height and at 0.3 units.
                        float tmpHeight = Mathf.Min(Mathf.Max(bounds.size.y, Mathf.Min(bounds.size.y / 2.1f, Mathf.Min(bounds.size.x, bounds.size.z))), bounds.size.y * 0.3f);
                        characrCtrl.stepOffset = Mathf.Min(tmpHeight, 0.3f);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("设置玩家角色控制器参数 @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ 错误: height="
                            + characrCtrl.height + " ; radius=" + characrCtrl.radius + " ; stepOffset=" + characrCtrl.stepOffset + " ; " + e);
                        characrCtrl.stepOffset = 0;
                    }
                    // The centre is only replaced when its y is not 50. Otherwise it is lifted to
                    // height/1.85, about 1.135 in the example.
                    if (characrCtrl.center.y != 50)
                    {
                        characrCtrl.center = new Vector3(0, bounds.size.y / 1.85f, 0);
                    }


                    // Skin width is 20% of the radius, never below 0.02; the example gives 0.06.
                    characrCtrl.skinWidth = Mathf.Clamp(characrCtrl.radius * 0.2f, 0.02f, characrCtrl.radius);
                    // The same centre height is stored on GameCtrlManager, so other code reads the
                    // value without querying the controller.
                    GameCtrlManager.Instance.characctrlHighY = bounds.size.y / 1.85f;
                }
                else if (GameCtrlManager.Instance.playerRoleType == 2)
                {
                    // The second role type uses a fixed 1.4-high, 0.3-radius capsule instead of
                    // measuring the model.
                    characrCtrl.height = 1.4f;
                    characrCtrl.radius = 0.3f;
                    characrCtrl.stepOffset = 0.3f;
                    if (characrCtrl.center.y != 50)
                    {
                        characrCtrl.center = new Vector3(0, 1.4f / 1.85f, 0);
                    }
                    GameCtrlManager.Instance.characctrlHighY = 1.4f / 1.85f;
                }
            }
            else
            {
                Debug.LogError(obj.name + "> 对象上没有 CharacterController 组件");
            }
        }
        else
        {
            Debug.LogError("CharacterController   对象是空的");
        }
    }


    /// <summary>
    /// 把列表中的数据保存带 字典中
    /// </summary>
    /// <param name="from"></param>
    /// <returns></returns>
    public static Dictionary<string, PBHideUser> CopyListToDict(List<PBHideUser> from)
    {
        // Clears and refills the shared User.Local.UsersDict and returns that same instance. The
        // first entry for an id wins; later duplicates are only logged.
        User.Local.UsersDict.Clear();
        for (int i = 0; i < from.Count; i++)
        {
            if (!User.Local.UsersDict.ContainsKey(from[i].id))
            {
                User.Local.UsersDict.Add(from[i].id, from[i]);
            }
            else
            {
                Debug.LogError("列表已经含有此ID：" + from[i].id + " ; " + from[i].userInfo.nickName + " ; " + User.Local.UsersDict.Count + "  --  " + from.Count);
            }
        }
        return User.Local.UsersDict;
    }

    /// <summary>
    /// Builds a green rich-text log prefix with the timestamp to the millisecond and the managed id
    /// of the calling thread.
    /// </summary>
    public static string getHead()
    {
        string time = "<color=#008000ff>[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "]  [" + Thread.CurrentThread.ManagedThreadId.ToString() + "]  </color>";
        return time;
    }

    /// <summary>
    /// Lists all nine raw scaled integers, p1 to p9, comma-separated.
    /// </summary>
    public static string PBPositionToString(PBPosition pos)
    {
        string msg = pos.p1 + " , " + pos.p2 + " , " + pos.p3 + " , " + pos.p4 + " , " + pos.p5 + " , " + pos.p6 + " , " + pos.p7 + " , " + pos.p8 + " , " + pos.p9;
        return msg;
    }

    public static string DbgToJson(object obj)
    {
        return string.Empty;
    }
}

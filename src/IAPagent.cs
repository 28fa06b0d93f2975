/*
 * Builds an in-app purchase order and sends it to the MM plugin. The MMSDK component later reports
 * the result through the success, failure and cancel methods, and each of them clears the shared
 * in-progress flag.
 */
using UnityEngine;
using System.Collections;
using MMSDKPluginAPI;
using System;
public class IAPagent
{
   
    private static bool isPurchaseHappening = false;
    static int purchaseID = 0;
    static DateTime purchaseTime = DateTime.Now;


    public static void StartPurchase(int itemId,string tips)
    {
        // Returns without doing anything while the in-progress flag is set.
        if (isPurchaseHappening) return;
        purchaseID = itemId;
        purchaseTime = DateTime.Now;
        
        PurchaseProducting(tips);
    }

    public static bool IsPurchaseHappening()
    {
        return isPurchaseHappening;
    }

    public static void PurchaseSuccessful()
    {
        isPurchaseHappening = false;
    }

    public static void purchaseFailed(string msg)
    {
        isPurchaseHappening = false;
    }

    public static void purchaseCancelled()
    {
        isPurchaseHappening = false;
    }


    private static void PurchaseProducting(string tips)
    {
        // The paycode handler sits on a GameObject named "MMSDK", so one carrying that component
        // is created if it is absent.
        GameObject gameObj = GameObject.Find("MMSDK");
        if (!gameObj)
        {
            gameObj = new GameObject("MMSDK");
            gameObj.AddComponent<MMSDK>();
        }
        
        System.Collections.Hashtable ht = new System.Collections.Hashtable();
        ht.Add("UserID", User.Local.PrimaryKey); //int
        ht.Add("product_id", purchaseID); //int or string
        ht.Add("product_name", GameSettings.DMMShopCfg.GetData(purchaseID).namenew);
        ht.Add("price", GameSettings.DMMShopCfg.GetData(purchaseID).rmb);
        ht.Add("extInfo", string.Empty); //if exist empty, use　string.Empty
        ht.Add("popupText", tips);
        // Unix time in seconds: 621355968000000000 is the Unix epoch in .NET ticks, and 10,000,000
        // ticks make one second.
        ht.Add("time", Convert.ToString((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000)); //int or string;

        string jsonHt = JsonParser.jsonEncode(ht);

        MM.Buy(purchaseID, jsonHt);
    }

    public static string DecomposeItems(string items)
    {
        // Returns the second '_'-separated piece; for example "a_12_b" gives "12". Input with no
        // '_' throws IndexOutOfRangeException.
        string[] strs = items.Split('_');
        return strs[1];
    }
}

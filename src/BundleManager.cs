/*
 * Loads assets from Resources first and, when that yields nothing, from AssetBundles held in the
 * static bundleList, keyed by the editor path's first segment. Awake marks the component to
 * survive scene loads and creates the dictionary; only Load checks it for null. Load and LoadAll
 * return null when neither source has the asset, while LoadPrefabAsync is a coroutine that hands
 * its result to a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BundleManager : MonoBehaviour
{
    List<UIBundle> bundlesToDownload;

    public static Dictionary<string, AssetBundle> bundleList;

    WWW www;

    int currentBundle = 0;

    float waitTime = 5f;

    bool isBeginRequest = false;

    float elapsedTime = 0f;

    public UILabel lbTip;
    public UILabel dot;

    private static Callback openBundleSuccessCallback;
    
    private void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
        this.bundlesToDownload = new List<UIBundle>();
        bundleList = new Dictionary<string, AssetBundle>();
    }

	void Start () 
    {		
	}

    public static UnityEngine.Object LoadPrefab(string prefabName, string editorPath = "")
    {
        return Load<UnityEngine.Object>(prefabName, editorPath, ".prefab");
    }

    public static AudioClip LoadAudioClip(string audioName, string ext = ".ogg", string editorPath = "sounds")
    {
        return Load<AudioClip>(audioName, editorPath, ext);
    }

    public static AudioClip LoadAudioClipMP3(string audioName, string ext = ".mp3", string editorPath = "sounds")
    {
        return Load<AudioClip>(audioName, editorPath, ext);
    }

    public delegate void AssetCallback(UnityEngine.Object toLoadObject);
    /// <summary>
    /// 加载预设材质，支持异步加载
    /// </summary>
    public static IEnumerator LoadPrefabAsync(string prefabName, string editorPath, AssetCallback assetCallback)
    {
        string[] bundleKeys = editorPath.Split(new char[] { '/' });
        // The key is built before editorPath is rewritten: "ui/main" gives key "Prefabs_ui" and
        // Resources path "Prefab/ui/main/".
        string bundleKey = "Prefabs_" + bundleKeys[0];
        if (string.Empty.Equals(editorPath))
        {
            editorPath = "Prefab/";
        }
        else
        {
            editorPath = "Prefab/" + editorPath + "/";
        }
        ResourceRequest resRequest = Resources.LoadAsync(editorPath + prefabName);

        yield return resRequest;

        UnityEngine.Object prefabObject = resRequest.asset;

        // The bundle is consulted only when Resources returns nothing; if no bundle is stored
        // under the key, the coroutine ends without calling the callback.
        if (prefabObject != null)
        {
            assetCallback(prefabObject);
        }
        else
        {
            AssetBundle bundle;
            bundleList.TryGetValue(bundleKey, out bundle);
            if (bundle == null)
            {
                Debug.Log("asset bundle is null");
                yield break;
            }
            // Only GameObject assets are requested from the bundle, so the callback receives null
            // when the name matches something else.
            AssetBundleRequest request = bundle.LoadAssetAsync(prefabName, typeof(GameObject));
            yield return request;

            prefabObject = request.asset;
            assetCallback(prefabObject);
        }
    }

    public static T Load<T>(string prefabName, string editorPath, string fileExt) where T : class
    {
        string[] paths = editorPath.Split(new char[] { '/' });
        // Here the key is the bare first segment, with no "Prefabs_" prefix: "sounds/fx" gives key
        // "sounds" and Resources path "sounds/fx/" plus the name.
        string bundleKey = paths[0];
        if (string.Empty.Equals(editorPath))
        {
            editorPath = string.Empty;
            
        }
        else
        {
            editorPath = editorPath + "/";
        }
        Debug.Log("editorPath:" + editorPath + "::" + prefabName);
        // The as cast yields null when the found asset is not a T, so a wrong-typed asset falls
        // through to the bundle just like a missing one.
        T localObj = Resources.Load(editorPath + prefabName) as T;

        if (localObj != null)
        {
            return localObj;
        }

        if (bundleList == null) return null;
        AssetBundle bundle;
        if (false == bundleList.TryGetValue(bundleKey, out bundle))
        {
            return null;
        }
        localObj = bundle.LoadAsset(prefabName) as T;

        return localObj;
    }

    public static T[] LoadAll<T>(string editorPath = "") where T : class
    {
        string[] paths = editorPath.Split(new char[] { '/' });
        string bundleKey = paths[0];
        if (string.Empty.Equals(editorPath))
        {
            editorPath = string.Empty;
        }
        else
        {
            editorPath = editorPath + "/";
        }
        // Every asset under the folder is loaded, and entries that are not T stay as null elements
        // rather than being dropped.
        UnityEngine.Object[] localObject = Resources.LoadAll(editorPath);
        T[] returnObj = null;
        if (localObject != null && localObject.Length > 0)
        {
            returnObj = new T[localObject.Length];
            for (int i = 0; i < localObject.Length; i++)
            {
                returnObj[i] = localObject[i] as T;
            }
        }
        // Only an empty Resources result reaches the bundle, which then returns all of its assets.
        if (returnObj != null) return returnObj;

        AssetBundle bundle;
        bundleList.TryGetValue(bundleKey, out bundle);
        if (bundle == null) return null;
        // Each asset is cast with as, so non-T assets appear here as null entries too.
        returnObj = Array.ConvertAll(bundle.LoadAllAssets(), o => o as T);
        return returnObj;
    }

    private delegate void Callback();
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses spawned copies of prefabs. SwpanObject takes a scene prefab and places the copy in the
/// world; SwpanObject2 takes a UI prefab and puts the copy under the UI root at that local position.
/// IEDestory/IEDestory2 (run as coroutines) give a copy back after a delay: it is hidden and kept
/// for the next spawn of the same prefab.
/// </summary>
public class ObjectPools
{
    private static ObjectPools instance;

    public static ObjectPools GetInstance()
    {
        if (instance == null)
        {
            instance = new ObjectPools();
        }
        return instance;
    }

    // Hidden copies by prefab name; a copy is named after its prefab.
    private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();
    private Dictionary<string, List<GameObject>> uiPool = new Dictionary<string, List<GameObject>>();

    public GameObject SwpanObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = Take(pool, prefab);
        go.transform.position = position;
        go.transform.rotation = rotation;
        go.SetActive(true);
        return go;
    }

    public GameObject SwpanObject2(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = Take(uiPool, prefab);
        GameObject uiRoot = GameObject.Find("UI Root");
        if (uiRoot != null)
        {
            go.transform.parent = uiRoot.transform;
        }
        go.transform.localPosition = position;
        go.transform.localRotation = rotation;
        go.transform.localScale = prefab.transform.localScale;
        go.SetActive(true);
        return go;
    }

    public IEnumerator IEDestory(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);
        Return(pool, go);
    }

    public IEnumerator IEDestory2(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);
        Return(uiPool, go);
    }

    private GameObject Take(Dictionary<string, List<GameObject>> from, GameObject prefab)
    {
        List<GameObject> list;
        if (from.TryGetValue(prefab.name, out list))
        {
            // Copies destroyed elsewhere are dropped.
            list.RemoveAll(item => item == null);
            if (list.Count > 0)
            {
                GameObject reused = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
                return reused;
            }
        }
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        return go;
    }

    private void Return(Dictionary<string, List<GameObject>> to, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(false);
        List<GameObject> list;
        if (!to.TryGetValue(go.name, out list))
        {
            list = new List<GameObject>();
            to.Add(go.name, list);
        }
        list.Add(go);
    }
}

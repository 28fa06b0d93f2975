/*
 * Loads a word list from minganzi.txt in StreamingAssets into the shared SentiWords array, and
 * masks any listed word found in a string with asterisks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMinGan :MonoBehaviour
{
    public static string[] SentiWords;

    IEnumerator LoadWWW()
    {
        WWW www;
        if (Application.platform == RuntimePlatform.Android)
        {
            www = new WWW(Application.streamingAssetsPath + "/minganzi.txt");
        }
        else
        {
            www = new WWW("file://" + Application.streamingAssetsPath + "/minganzi.txt");
        }
        yield return www;
        if (!www.Equals(string.Empty) && !www.Equals(null))
        {
            // Entries are separated by the full-width comma '，'.
            SentiWords = www.text.Split('，');
        }
    }

    void Start()
    {
        StartCoroutine("LoadWWW");
    }

    public static string ReplaceMinGan(string str)
    {
        // Until LoadWWW finishes, strings come back unchanged.
        if (SentiWords == null || SentiWords.Length <= 0)
            return str;
        foreach (string word in SentiWords)
        {
            // Empty entries, such as one after a trailing separator, are skipped; each match
            // becomes as many asterisks as the word has chars, e.g. a three-char word becomes
            // "***".
            if (str.Contains(word) && !word.Equals(string.Empty))//含有敏感词
            {
                Debug.Log("包含敏感词汇:" + word + ",需要进行替换");
                int num = word.ToCharArray().Length;
                string newWor = "";
                for (int i = 0; i < num; i++)
                {
                    newWor += "*";
                }
                str = str.Replace(word, newWor);
            }
        }
        return str;
    }
}

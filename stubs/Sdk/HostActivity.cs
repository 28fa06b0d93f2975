// Stand-in for the game's Android host activity (UnityPlayer.currentActivity) with its login and pay SDKs: the
// methods MM calls by their Java names, answering as a device would. Its account is this install's own, kept in a
// file under Application.persistentDataPath; login answers the callback object by UnitySendMessage; pay goes to
// MMSDKPluginAPI.PaySDK; the rest is logged.
using System;
using System.IO;
using com.unity3d.player;
using MMSDKPluginAPI;
using UnityEngine;

namespace Sdk
{
    public class HostActivity
    {
        // The build's app id (its channel number) and version, from the manifest.
        private const string AppId = "9535";
        private const string VersionName = "1.8.1";
        private const string PackageName = "com.example.hideandseek";

        private string clipboard = string.Empty;

        public string getAppid(string unused)
        {
            return AppId;
        }

        public string getVserionName(string unused)
        {
            return VersionName;
        }

        public string getGamePackageName()
        {
            return PackageName;
        }

        // No SIM card.
        public int getImsi(string unused)
        {
            return 0;
        }

        // The host logs in with its own account, so the game shows the host's login and asks it for the user id.
        public bool getIsGameLoginId(string unused)
        {
            return true;
        }

        // The account of this install, made at its first login and kept in its data folder.
        public string getUserId(string unused)
        {
            string path = Path.Combine(Application.persistentDataPath, "host_account.txt");
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(path, Guid.NewGuid().ToString("N"));
            }
            return File.ReadAllText(path).Trim();
        }

        // The host's login takes the install's account and reports back to the game's object.
        public int ShowLogin(string gameObject, string methodName)
        {
            Debug.Log("Host: login as " + getUserId(string.Empty));
            UnityPlayer.UnitySendMessage(gameObject, methodName, string.Empty);
            return 0;
        }

        public int doSdkLogin_360(string gameObject, string methodName)
        {
            return ShowLogin(gameObject, methodName);
        }

        public string UCLogin()
        {
            Debug.Log("Host: UCLogin");
            return string.Empty;
        }

        public string LoginOut()
        {
            Debug.Log("Host: LoginOut");
            return string.Empty;
        }

        public int showPaySDK(string gameObject, string methodName, string json)
        {
            PaySDK.Pay(gameObject, methodName, json);
            return 0;
        }

        // Features this host has: login, ads (Yumi), analytics (TalkingData) and a chat app to share to; no QQ or real-name check.
        public bool getIsHaveAd(string unused)
        {
            return true;
        }

        public bool getIsHaveShare(string unused)
        {
            return true;
        }

        public bool getIsHaveQq(string unused)
        {
            return false;
        }

        public bool IsHaveIDcard(string unused)
        {
            return false;
        }

        public bool useTalkingdata()
        {
            return true;
        }

        public string CopyTextToClipboard(string text)
        {
            clipboard = text;
            Debug.Log("Host: clipboard = " + clipboard);
            return clipboard;
        }

        public int exitGame(string unused)
        {
            Debug.Log("Host: exit");
            Application.Quit();
            return 0;
        }

        public int levelUp(string json)
        {
            Debug.Log("Host: levelUp " + json);
            return 0;
        }

        public int onEvent(string eventId, string subevent, string param, string sucflag, string parames)
        {
            Debug.Log("Host: onEvent " + eventId + " " + subevent + " " + param + " " + sucflag + " " + parames);
            return 0;
        }

        public int onExitEvent(string name)
        {
            Debug.Log("Host: onExitEvent " + name);
            return 0;
        }

        public void RealName()
        {
            Debug.Log("Host: RealName screen");
        }

        public void Disclaimer()
        {
            Debug.Log("Host: Disclaimer screen");
        }

        public void Jiazhang()
        {
            Debug.Log("Host: Jiazhang screen");
        }
    }
}

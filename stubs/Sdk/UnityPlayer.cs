// Stand-in for Unity's Android player class com.unity3d.player.UnityPlayer: the current activity (the host
// activity) and UnitySendMessage, which hands a string to a method of a named object on the player loop, not
// during the Java call, as the player does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly Sdk.HostActivity currentActivity = new Sdk.HostActivity();

        private static MessageLoop loop;

        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            After(0f, gameObject, methodName, message);
        }

        // Delivers the message once that many seconds of the player loop have passed (0: the next frame).
        internal static void After(float seconds, string gameObject, string methodName, string message)
        {
            if (loop == null)
            {
                GameObject go = new GameObject("UnityPlayer");
                UnityEngine.Object.DontDestroyOnLoad(go);
                loop = go.AddComponent<MessageLoop>();
            }
            loop.Queue(Time.time + seconds, gameObject, methodName, message);
        }

        public class MessageLoop : MonoBehaviour
        {
            private class Message
            {
                public float time;
                public string gameObject;
                public string methodName;
                public string message;
            }

            private readonly List<Message> messages = new List<Message>();

            internal void Queue(float time, string gameObject, string methodName, string message)
            {
                messages.Add(new Message { time = time, gameObject = gameObject, methodName = methodName, message = message });
            }

            private void Update()
            {
                List<Message> due = messages.FindAll(m => m.time <= Time.time);
                messages.RemoveAll(due.Contains);
                foreach (Message m in due)
                {
                    GameObject target = GameObject.Find(m.gameObject);
                    if (target == null)
                    {
                        Debug.LogError("UnitySendMessage: object " + m.gameObject + " not found");
                        continue;
                    }
                    try
                    {
                        target.SendMessage(m.methodName, m.message);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }
}

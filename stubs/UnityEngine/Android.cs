// Stand-in for Unity's Java bridge and the app's Java activity behind "currentActivity", which
// hosts the ad, sign-in, customer-service and store SDKs. A rewarded video or sign-in completes
// and answers as the Java side does: a message to "AndroidObj", AdSuccessCallBack, with its number.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Engine.Print("activity: " + methodName + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
            switch (methodName)
            {
                case "GameVideo1":
                    GameObject.Find("AndroidObj").SendMessage("AdSuccessCallBack", args[0]);
                    break;
                case "QuitGame":
                    Application.Quit();
                    break;
                case "ChaPing":
                case "KeFu":
                case "MoreGame":
                case "Hide":
                    break;
                default:
                    throw new InvalidOperationException("The activity has no method " + methodName);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
                throw new InvalidOperationException("No static field " + className + "." + fieldName);
            return (T)new AndroidJavaObject("UnityPlayerActivity");
        }
    }
}

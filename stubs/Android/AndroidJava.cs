// Stand-in for the Android side that Share.cs calls through AndroidJavaClass and AndroidJavaObject:
// an Intent keeps the action, type and extras it is given, android.net.Uri.parse keeps its text, and
// the current activity's startActivity prints "[android] startActivity" with the intent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        string text, action, type;
        List<string> extras = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            text = args.Length > 0 ? args[0].ToString() : null;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Engine.Print("[android] startActivity " + args[0]);
            else if (methodName == "setAction") action = (string)args[0];
            else if (methodName == "setType") type = (string)args[0];
            else if (methodName == "putExtra") extras.Add(args[0] + "=" + args[1]);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public override string ToString() => text ?? "action=" + action + " type=" + type + " " + string.Join(" ", extras);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        // Intent's ACTION_ and EXTRA_ constants; UnityPlayer's currentActivity.
        public T GetStatic<T>(string fieldName) => (T)(fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity")
            : (object)((fieldName.StartsWith("ACTION_") ? "android.intent.action." : "android.intent.extra.") + fieldName.Substring(fieldName.IndexOf('_') + 1)));

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject("android.net.Uri", args);
    }
}

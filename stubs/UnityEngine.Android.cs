// Stand-in for Unity's Android bridge, not Unity or Android: enough of an Intent to build the
// share sheet. The intent keeps its action, type and extras; startActivity prints the chooser.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { }

        /// <summary>setAction, setType and putExtra store their value and return the intent.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            values[methodName == "putExtra" ? (string)args[0] : methodName] = args[args.Length - 1];
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName != "startActivity") return;
            var chooser = (AndroidJavaObject)args[0];
            var intent = (AndroidJavaObject)chooser.values["intent"];
            Engine.Show($"[share] {chooser.values["title"]} ({intent.values["setAction"]}, {intent.values["setType"]}): "
                + $"{intent.values["android.intent.extra.SUBJECT"]} {intent.values["android.intent.extra.TEXT"]}");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>Intent's ACTION_ and EXTRA_ names, or the player's current activity.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
            string kind = fieldName.StartsWith("ACTION_") ? "action." : "extra.";
            return (T)(object)("android.intent." + kind + fieldName.Substring(fieldName.IndexOf('_') + 1));
        }

        /// <summary>createChooser(intent, title).</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            var chooser = new AndroidJavaObject("android.content.Intent");
            chooser.Call<AndroidJavaObject>("intent", args[0]);
            chooser.Call<AndroidJavaObject>("title", args[1]);
            return (T)(object)chooser;
        }
    }
}

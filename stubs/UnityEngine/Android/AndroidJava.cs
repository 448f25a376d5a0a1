// Stand-in for the engine (UnityEngine): calls into the device's Java side. There is no Java side here: each call is
// logged and answers the default value.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        internal AndroidJavaObject(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args) { Log(methodName + "(" + Join(args) + ")"); }

        public void SetStatic<FieldType>(string fieldName, FieldType val) { Log(fieldName + " = " + val); }

        // a Java object read from a static field stands for that field, so calls made on it are logged too
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Log(fieldName);
            if (typeof(FieldType) == typeof(AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject(fieldName);
            return default(FieldType);
        }

        public override string ToString() { return className; }

        void Log(string member) { Debug.Log("[Android] " + className + "." + member); }

        static string Join(object[] args) { return args == null ? "" : string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString())); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

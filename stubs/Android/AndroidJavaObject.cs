// Stand-in of the Android side (the Java activity with its ad and billing services), not the real
// SDKs: the scripts reach it through AndroidJavaClass and AndroidJavaObject. It writes each call with
// its arguments as one line to standard output, and answers an int query with the environment
// variable named after the method (0 when unset). order_pay is never answered as paid, so no order
// message comes back from it.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject();
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            int value;
            int.TryParse(Environment.GetEnvironmentVariable(methodName), out value);
            return (T)(object)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}

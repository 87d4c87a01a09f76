// Stand-in for the Android activity: records and prints each call and never calls back, so
// payment answers unpaid and sign-in answers nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            var call = string.Format("{0}({1})", methodName, string.Join(", ", args));
            Calls.Add(call);
            Console.WriteLine("android: " + call);
        }
    }
}

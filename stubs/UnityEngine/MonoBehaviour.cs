// Stand-in for Unity's MonoBehaviour: Start and Update are called by Application.RunFrame.
using System;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool Started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }
}

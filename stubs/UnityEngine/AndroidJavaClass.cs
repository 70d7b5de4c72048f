// Stand-in for UnityEngine's AndroidJavaClass (plain .NET, no Java: calls are recorded and return defaults).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AndroidJavaClass
    {
        internal readonly string className;
        internal readonly List<string> calls = new List<string>();

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            calls.Add(methodName);
            return default(ReturnType);
        }
    }
}

// Stand-in for the Android native plugin's common base (SA.Common): a plain singleton made on first use, and a call result.
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        static T instance;

        static Singleton()
        {
            Host.Resetting += () => instance = null;
        }

        public static T Instance { get { return instance ?? (instance = new T()); } }
    }
}

namespace SA.Common.Models
{
    public class Result
    {
        public Result(bool succeeded) { IsSucceeded = succeeded; }

        public bool IsSucceeded { get; private set; }
    }
}

// Stand-in for the Flurry analytics plugin: no analytics server here; it keeps the log level, that a session started, and its Android key.
using UnityEngine;

namespace Analytics
{
    public enum LogLevel { All }

    public interface IAnalytics
    {
        void SetLogLevel(LogLevel level);
        void StartSession(string iosKey, string androidKey);
    }

    /// <summary>One instance per type, made on first use (a plain object here).</summary>
    public abstract class MonoSingleton<T> where T : MonoSingleton<T>, new()
    {
        static T instance;

        static MonoSingleton()
        {
            Host.Resetting += () => instance = null;
        }

        public static T Instance { get { return instance ?? (instance = new T()); } }
    }

    public class Flurry : MonoSingleton<Flurry>, IAnalytics
    {
        public void SetLogLevel(LogLevel level) { Level = level; }

        public void StartSession(string iosKey, string androidKey)
        {
            SessionStarted = true;
            AndroidKey = androidKey;
        }

        // Host side (stand-in only): what the session was started with.
        public LogLevel Level { get; private set; }
        public bool SessionStarted { get; private set; }
        public string AndroidKey { get; private set; }
    }
}

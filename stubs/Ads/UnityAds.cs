// Stand-in for the Unity Ads SDK: no ad network here; a placement is ready only when a test makes it ready.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static readonly Dictionary<string, ShowResult> ready = new Dictionary<string, ShowResult>();

        static Advertisement()
        {
            Host.Resetting += () => { ready.Clear(); isInitialized = false; gameId = string.Empty; LastShown = null; };
        }

        public static bool isInitialized { get; private set; }
        public static bool isSupported { get { return true; } }
        public static string gameId { get; private set; } = string.Empty;

        public static void Initialize(string id)
        {
            gameId = id ?? string.Empty;
            isInitialized = true;
        }

        /// <summary>With no placement: whether any placement is ready.</summary>
        public static bool IsReady() { return ready.Count > 0; }
        public static bool IsReady(string placement) { return placement != null && ready.ContainsKey(placement); }

        public static void Show(string placement) { Show(placement, null); }

        /// <summary>A ready placement reports its chosen result (and stays ready); any other reports Failed.</summary>
        public static void Show(string placement, ShowOptions options)
        {
            ShowResult result;
            if (IsReady(placement))
            {
                LastShown = placement;
                result = ready[placement];
            }
            else
                result = ShowResult.Failed;
            if (options != null && options.resultCallback != null)
                options.resultCallback(result);
        }

        // Host side (stand-in only): makes a placement ready; Show then reports this result.
        public static void MakeReady(string placement, ShowResult result = ShowResult.Finished) { ready[placement] = result; }

        // Host side (stand-in only): the last placement that was shown (null if none).
        public static string LastShown { get; private set; }
    }
}

// Stand-in for the Unity engine (UnityEngine.Application).
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string productName { get { return Host.ProductName; } }
        public static string bundleIdentifier { get { return Host.BundleIdentifier; } }
        // The folder that holds Resources/ in the build output.
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string persistentDataPath { get { return Host.persistentDataPath; } }
        public static int targetFrameRate = -1;
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;

        /// <summary>
        /// Unlike Unity, no browser opens; the URL is only logged and kept in Host.LastUrl.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
            Host.LastUrl = url;
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.QuitRequested = true;
        }
    }
}

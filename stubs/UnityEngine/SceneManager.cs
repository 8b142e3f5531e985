// Stand-in for the Unity engine (UnityEngine.SceneManagement.SceneManager, Scene, UnityEngine.AsyncOperation).
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string sceneName;
        public string name { get { return sceneName; } }
    }

    // A load happens at the end of the frame: every scene object not kept by DontDestroyOnLoad is
    // destroyed, the scene becomes active and its Host.Scenes builder runs, if registered.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation(sceneName);
            Host.asyncOps.Add(op);
            return op;
        }

        public static Scene GetActiveScene() { return new Scene { sceneName = Host.activeScene }; }
    }
}

namespace UnityEngine
{
    // progress climbs to 0.9 over a few frames and holds there while allowSceneActivation is false.
    public class AsyncOperation : YieldInstruction
    {
        readonly string scene;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; }

        internal AsyncOperation(string scene) { this.scene = scene; allowSceneActivation = true; }

        internal void Tick()
        {
            progress = System.Math.Min(0.9f, progress + 0.3f);
            if (progress < 0.9f || !allowSceneActivation) return;
            progress = 1f;
            isDone = true;
            Host.asyncOps.Remove(this);
            Host.pendingScene = scene;
        }
    }
}

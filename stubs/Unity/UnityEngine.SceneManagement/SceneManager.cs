// Stand-in for Unity's SceneManager: the active scene's name (set by the host) and scene loads that finish on the next frame.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string sceneName;

        internal Scene(string name) { sceneName = name; }

        public string name { get { return sceneName; } }

        public bool IsValid() { return sceneName != null; }
    }

    public static class SceneManager
    {
        /// <summary>Name of the scene the host built; GetActiveScene reports it.</summary>
        public static string ActiveSceneName = "Main";

        /// <summary>Raised on the frame a load finishes (before the operation reports done), so the host can build that scene's objects.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene(ActiveSceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            Host.RunMainThread(() =>
            {
                if (mode == LoadSceneMode.Single) ActiveSceneName = sceneName;
                if (sceneLoaded != null) sceneLoaded(new Scene(sceneName), mode);
                op.isDone = true;
            });
            return op;
        }
    }
}

// Stand-in for Unity's SceneManager: scenes are built in code by the builders the host registers;
// a load, at the end of the frame, destroys the current scene but what DontDestroyOnLoad keeps.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Registers the code that builds the scene of this name, as its scene file would.</summary>
        public static void AddScene(string sceneName, Action build)
        {
            Engine.scenes[sceneName] = build;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.pendingLoads.Add((sceneName, operation));
            return operation;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

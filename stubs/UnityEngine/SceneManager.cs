// Stand-in for the game engine's scene loading: a plain replacement, not the engine itself. No scene
// files exist; the host says what a scene name starts with by setting SceneManager.sceneLoader.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static string pending;

        // Builds the root objects and components of the named scene.
        public static Action<string> sceneLoader;

        public static string activeScene { get; private set; }

        // As in the engine, the scene changes at the end of the frame that asked for it.
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void Reset()
        {
            pending = null;
            activeScene = null;
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            Engine.DestroyScene();
            activeScene = name;
            if (sceneLoader != null) sceneLoader(name);
            else Debug.LogError("no scene loader for " + name);
        }
    }
}

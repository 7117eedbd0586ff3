// Stands in for the Unity engine's scene loading (UnityEngine.SceneManagement) and for the
// UnityEngine.Events namespace. A scene is built by the builder that the host registers under its
// name.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void Register(string sceneName, Action build)
        {
            Engine.RegisterScene(sceneName, build);
        }

        /// <summary>
        /// Takes effect at the start of the next frame: the loaded scene's objects are destroyed
        /// and the named scene is built again.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

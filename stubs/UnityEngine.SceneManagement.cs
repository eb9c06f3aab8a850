// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes effect at the start of the
// next frame of the host, which then builds the scene's objects. Not Unity's code.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
        /// <summary>The scene's place in the list of scene names, in the order first loaded.</summary>
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName);

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene, buildIndex = Host.scenes.IndexOf(Host.activeScene) };
    }
}

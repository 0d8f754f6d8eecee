// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a load replaces the scene at the
// end of the frame; the host gives the new scene's contents (Host.scenes).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int activeIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };

        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
            return Host.pendingLoad = new AsyncOperation();
        }
    }
}

// Stand-in for Unity's UnityEngine.SceneManagement: scenes are the builders that the host registered
// with Engine.AddScene; a load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Engine.ActiveSceneName; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName, -1); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(null, sceneBuildIndex); }
        public static Scene GetActiveScene() { return new Scene(); }
    }
}

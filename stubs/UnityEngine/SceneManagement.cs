// Stand-in for Unity's UnityEngine.SceneManagement: scenes by build index, loaded through the
// layouts the game registers with Engine.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly int m_Index;
        readonly string m_Name;
        internal Scene(int index, string name) { m_Index = index; m_Name = name; }
        public int buildIndex { get { return m_Index; } }
        public string name { get { return m_Name; } }
    }

    public static class SceneManager
    {
        internal static Scene s_Active = new Scene(-1, "");

        public static Scene GetActiveScene() { return s_Active; }
        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { LoadScene(Engine.SceneIndex(sceneName)); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(Engine.SceneIndex(sceneName)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            // Progress starts at a fixed 0.9 here, unlike Unity, where it rises from 0 while the
            // scene loads.
            var op = new AsyncOperation { m_Progress = 0.9f };
            Engine.QueueLoad(op, sceneBuildIndex);
            return op;
        }
    }
}

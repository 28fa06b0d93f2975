// Stand-in for Unity's UnityEngine.SceneManagement: scenes are the builders registered with
// EngineLoop.RegisterScene; loading destroys the objects not kept by DontDestroyOnLoad and runs the builder.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;
        public string name { get { return sceneName; } }
        public int buildIndex { get { return EngineLoop.SceneIndex(sceneName); } }
        public bool isLoaded { get { return sceneName == EngineLoop.activeScene; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { sceneName = EngineLoop.activeScene }; }
        public static void LoadScene(string sceneName) { EngineLoop.RequestLoad(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { EngineLoop.RequestLoad(EngineLoop.SceneName(sceneBuildIndex) ?? sceneBuildIndex.ToString()); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineLoop.RequestLoadAsync(sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return EngineLoop.RequestLoadAsync(EngineLoop.SceneName(sceneBuildIndex) ?? sceneBuildIndex.ToString()); }
    }
}

// Stand-in for Unity's UnityEngine.SceneManagement: scenes are the builders registered with
// EngineLoop.RegisterScene; loading destroys the objects not kept by DontDestroyOnLoad and runs the builder.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineLoop.RequestLoad(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineLoop.RequestLoadAsync(sceneName); }
    }
}

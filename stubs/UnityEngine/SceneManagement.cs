// Stand-in for Unity's SceneManager (UnityEngine.SceneManagement): scenes come from Engine.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The switch happens at the end of the current frame, as in Unity.
        public static void LoadScene(string sceneName) { World.pendingScene = sceneName; }

        // Loading takes a frame (progress 0.9), then waits for allowSceneActivation.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            World.asyncLoads.Add(new System.Collections.Generic.KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }
    }
}

// Stand-in for Unity's scene manager; Engine.cs does the load.
namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single }

public static class SceneManager {
    // Unity loads the scene once the frame is over; the last one asked for in a frame is the one loaded.
    public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.pending = sceneName;
}

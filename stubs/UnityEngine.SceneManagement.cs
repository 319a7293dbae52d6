// Stand-in for the Unity engine's scene management, which can't be had here: loading a scene only records it.
namespace UnityEngine.Events { }

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the engine's part reads which scene was loaded last
        public static int? loadedScene;

        public static void LoadScene(int sceneBuildIndex) => loadedScene = sceneBuildIndex;
    }
}

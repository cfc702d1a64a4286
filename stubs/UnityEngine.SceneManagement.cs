// Stand-in for Unity's scene loading: it keeps and logs the index of the scene asked for.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int loadedSceneIndex { get; private set; } = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            loadedSceneIndex = sceneBuildIndex;
            Debug.Log("LoadScene: " + sceneBuildIndex);
        }
    }
}

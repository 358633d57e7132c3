// Stand-in for Unity's scene loading, not Unity itself.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex)
    {
        // This stub loads the scene at once, while Unity loads it on the next frame.
        Engine.objects.RemoveAll(o => !Engine.kept.Contains(o));
        Engine.scenes[sceneBuildIndex]();
    }
}

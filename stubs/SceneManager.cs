// Stand-in for Unity's scene loading: the host puts each scene's builder under its name.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
	public static readonly Dictionary<string, Action> scenes = new();

	public static void LoadScene(string name)
	{
		// Loads at once, unlike Unity, which finishes loading the next frame.
		Player.objects.ToList().ForEach(Object.Destroy);
		scenes[name]();
	}
}

// Stand-in for the Unity engine: only what the plugin and its start call.
using System.Reflection;

namespace UnityEngine
{
	public class Object(string name = null)
	{
		public string name = name;

		public static implicit operator bool(Object obj) => obj != null;

		/// <summary>
		/// Runs OnDestroy at once and nothing else, unlike Unity, which destroys the object after
		/// the current frame's update.
		/// </summary>
		public static void Destroy(Object obj) => obj.GetType().GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(obj, null);
	}

	public class MonoBehaviour : Object
	{
	}

	public class GameObject(string name) : Object(name)
	{
		public bool activeSelf = true;

		public void SetActive(bool value) => activeSelf = value;
	}

	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name);

	public static class SceneManager
	{
		static Scene s_active;

		public static Scene GetActiveScene() => s_active;

		public static void LoadScene(string sceneName) => s_active = new(sceneName);
	}
}

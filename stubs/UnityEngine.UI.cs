// Stand-in for Unity's UI, events and scene management (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement), not the real packages: only the members the game's scripts and the
// player call. A scene asked for is loaded by Engine at the end of the frame.
using System;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		event Action listeners;
		public void AddListener(Action call) { listeners += call; }
		public void Invoke() { listeners?.Invoke(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class ScrollRect : MonoBehaviour
	{
		public float verticalNormalizedPosition = 1;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.nextScene = sceneName; }
	}
}

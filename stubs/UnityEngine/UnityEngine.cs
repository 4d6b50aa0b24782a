// A plain stand-in for the Unity engine, not the engine: only what S8Debug.cs calls, and the
// engine's part that makes it run. Its console writes each Debug call as one line to standard
// output; its scene holds each GameObject until Destroy; GameObject.RunGUI is one GUI pass, in
// which GUI writes a line for each thing it draws.
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	public static class Debug
	{
		public static void Log(string message)
		{
			Console.WriteLine("Log: " + message);
		}

		public static void LogWarning(string message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(string message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		// True, as in a running player; set it false to try edit mode.
		public static bool isPlaying = true;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600, unlike Unity, which reports the actual screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public class Object
	{
		// No scene is ever loaded here, so there is nothing to keep an object through.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// Removes at once, and a component passed here removes nothing; Unity destroys components
		/// too, and only after the current update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject.Remove(obj as GameObject);
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class GameObject : Object
	{
		private static readonly List<GameObject> _liveObjects = new List<GameObject>();
		private readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();

		public GameObject(string name)
		{
			_liveObjects.Add(this);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			var component = new T();
			component.gameObject = this;
			_components.Add(component);
			Send(component, "Awake");
			return component;
		}

		// One GUI pass, as the engine makes each frame: OnGUI on each component of each live
		// GameObject, with the click, if any, that the pass handles.
		public static void RunGUI(Vector2? click = null)
		{
			GUI.click = click;
			foreach (var gameObject in _liveObjects.ToArray())
			{
				foreach (var component in gameObject._components.ToArray())
				{
					Send(component, "OnGUI");
				}
			}

			GUI.click = null;
		}

		internal static void Remove(GameObject gameObject)
		{
			_liveObjects.Remove(gameObject);
		}

		private static void Send(MonoBehaviour component, string methodName)
		{
			var method = component.GetType().GetMethod(
				methodName,
				BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			method?.Invoke(component, null);
		}
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color backgroundColor = new Color { r = 1f, g = 1f, b = 1f, a = 1f };

		internal static Vector2? click;

		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			Console.WriteLine("TextArea {0} {1}: {2}", position, style.alignment, text);
			return text;
		}

		public static bool Button(Rect position, string text)
		{
			Console.WriteLine("Button {0} clear: {1}", position, backgroundColor.Equals(Color.clear));
			return click.HasValue &&
				click.Value.x >= position.x && click.Value.x < position.x + position.width &&
				click.Value.y >= position.y && click.Value.y < position.y + position.height;
		}
	}

	public class GUISkin
	{
		public GUIStyle textArea = new GUIStyle();
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public enum TextAnchor
	{
		UpperLeft,
		MiddleCenter
	}

	public struct Color
	{
		public static readonly Color clear = new Color();

		public float r;
		public float g;
		public float b;
		public float a;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}
}

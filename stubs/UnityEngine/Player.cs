// Stands in for the Unity engine: the player's frame loop and the static services that the game's
// scripts call. A host builds the scenes, feeds the input and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The frame loop that a host drives; not a Unity API.</summary>
	public static class Player
	{
		/// <summary>Builds the scene of the given name when a level loads.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>
		/// Runs one frame: Start for new components, then FixedUpdate, Update and OnGUI, then the
		/// Destroys and a LoadLevel asked for in the frame.
		/// </summary>
		public static void Frame()
		{
			var live = GameObject.scene.SelectMany(g => g.components).ToList();
			foreach (var component in live.Where(c => !c.started))
			{
				component.started = true;
				Send(component, "Start");
			}
			foreach (var method in new[] { "FixedUpdate", "Update", "OnGUI" })
				foreach (var component in live)
				{
					if (method == "OnGUI")
						GUI.color = Color.white;
					Send(component, method);
				}
			Object.DestroyDoomed();
			Input.keys.Clear();
			Input.mouse = null;
			Time.timeSinceLevelLoad = ++Time.frames * Time.deltaTime;
			if (Application.pendingLevel != null)
				Load(Application.pendingLevel);
		}

		public static void Load(string level)
		{
			Object.DestroyScene();
			Application.pendingLevel = null;
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = Time.frames = 0;
			sceneBuilder(level);
		}

		/// <summary>Calls the method found by name, as Unity does; a script's exception goes to the log.</summary>
		internal static void Send(Component target, string method, params object[] args)
		{
			var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null || found.GetParameters().Length != args.Length)
				return;
			try { found.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		internal static string pendingLevel;

		public static void LoadLevel(string name) { pendingLevel = name; }
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float timeSinceLevelLoad;
		internal static int frames;
	}

	public static class Input
	{
		/// <summary>Keys down on this frame, set by the host.</summary>
		public static readonly List<string> keys = new List<string>();
		/// <summary>The GUI point where mouse button 0 goes down on this frame, set by the host.</summary>
		public static Vector2? mouse;

		public static bool GetKey(string name) { return keys.Contains(name); }

		public static bool GetKeyDown(string name) { return keys.Contains(name); }

		public static bool anyKeyDown { get { return keys.Count > 0 || mouse != null; } }

		public static bool GetMouseButton(int button) { return button == 0 && mouse != null; }
	}

	public static class GUI
	{
		public static Color color = Color.white;

		/// <summary>True on the frame when mouse button 0 goes down inside the rect.</summary>
		public static bool Button(Rect rect, string text)
		{
			return Input.mouse is Vector2 p && p.x >= rect.x && p.x < rect.x + rect.width
				&& p.y >= rect.y && p.y < rect.y + rect.height;
		}

		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>Registers a prefab under its name, outside the scene; not a Unity API.</summary>
		public static void Add(GameObject prefab)
		{
			GameObject.scene.Remove(prefab);
			prefabs[prefab.name] = prefab;
		}

		public static Object Load(string name)
		{
			prefabs.TryGetValue(name, out var prefab);
			return prefab;
		}
	}

	public static class Debug
	{
		/// <summary>Writes to standard error, the player log.</summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static float value { get { return random.Next(1 << 24) / (float)(1 << 24); } }

		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}

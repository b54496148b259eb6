// Stand-in for the Unity engine: the frame loop, the clock, input, the screen, saved settings and
// the ground-plane raycast.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the Unity player does around the scripts; no such class is in Unity. One call of Frame
	/// runs a frame.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static int frames;

		/// <summary>
		/// An object that is not in the scene: neither run nor found, only copied by Instantiate.
		/// </summary>
		public static GameObject Prefab (string name)
		{
			GameObject made = new GameObject(name);
			made.asset = true;
			return made;
		}

		/// <summary>
		/// Empties the scene, the clock, the input, the level's name and PlayerPrefs.
		/// </summary>
		public static void Reset ()
		{
			objects.Clear();
			frames = 0;
			Time.time = 0;
			Application.loadedLevelName = "";
			Input.held.Clear();
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.DeleteAll();
		}

		/// <summary>
		/// Start on every enabled behaviour of an active object that has not started, then Update on
		/// every started one. What is made during Update starts next frame.
		/// </summary>
		public static void Frame ()
		{
			Time.time = frames * Time.deltaTime;
			List<MonoBehaviour> waiting;
			while ((waiting = Scripts(false)).Count > 0)
				foreach (MonoBehaviour script in waiting)
					if (script.enabled && script.gameObject.activeInHierarchy) {
						script.started = true;
						Call(script, "Start");
					}
			foreach (MonoBehaviour script in Scripts(true))
				if (script.enabled && script.gameObject.activeInHierarchy) Call(script, "Update");
			frames++;
		}

		static List<MonoBehaviour> Scripts (bool started)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject item in objects)
				if (item.activeInHierarchy)
					foreach (Component part in item.components) {
						MonoBehaviour script = part as MonoBehaviour;
						if (script != null && script.enabled && script.started == started) found.Add(script);
					}
			return found;
		}

		static void Call (MonoBehaviour script, string method)
		{
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null) found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The time at the start of this frame.
		/// </summary>
		public static float time { get; internal set; }

		/// <summary>
		/// The fixed step of every frame.
		/// </summary>
		public static float deltaTime { get; set; } = 1f / 60;
	}

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>();

		public static Vector3 mousePosition { get; set; }

		public static bool GetButton (string buttonName)
		{
			return held.Contains(buttonName);
		}

		/// <summary>
		/// Stand-in only: holds or lets go of a button.
		/// </summary>
		public static void SetButton (string buttonName, bool down)
		{
			if (down) held.Add(buttonName);
			else held.Remove(buttonName);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; set; } = "";
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing: there is no renderer.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the ground plane y = 0 within distance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float along = -ray.origin.y / ray.direction.y;
			if (!(along >= 0 && along <= distance)) return false;
			hitInfo.point = ray.origin + ray.direction * along;
			return true;
		}
	}

	/// <summary>
	/// Saved settings, kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is int ? (int) value : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is float ? (float) value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			saved[key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			saved[key] = value;
		}

		public static void DeleteAll ()
		{
			saved.Clear();
		}
	}
}

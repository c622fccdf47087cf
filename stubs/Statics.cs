// Stands in for the Unity engine: its static services (screen, time, input, saves, scenes, physics, random, log).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static bool pressed;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && pressed;
		}
	}

	// Kept in memory for the run, typed: GetInt on a key saved as a string gives the default.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static bool HasKey (string key)
		{
			return saved.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			return saved.TryGetValue (key, out object value) && value is int i ? i : 0;
		}

		public static string GetString (string key)
		{
			return saved.TryGetValue (key, out object value) && value is string s ? s : "";
		}

		public static void SetInt (string key, int value)
		{
			saved [key] = value;
		}

		public static void SetString (string key, string value)
		{
			saved [key] = value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The scene changes at the end of the frame.
		public static void LoadLevel (string name)
		{
			Engine.levelToLoad = name;
		}
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object under the ray: on a GUITexture object,
		// where its screen rect is; otherwise a box at its position, its scale in size.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			float nearest = distance;
			foreach (GameObject go in Engine.objects) {
				Collider collider = go.GetComponent<Collider> ();
				if (collider == null || !collider.enabled || !go.activeInHierarchy) {
					continue;
				}
				float d = 0;
				Vector3 p = go.transform.position, size = go.transform.localScale;
				if (go.guiTexture) {
					if (!go.guiTexture.GetScreenRect ().Contains (ray.screenPoint)) {
						continue;
					}
				} else {
					d = p.z - size.z / 2 - ray.origin.z;
					if (Math.Abs (ray.origin.x - p.x) > size.x / 2 || Math.Abs (ray.origin.y - p.y) > size.y / 2 || d < 0) {
						continue;
					}
				}
				if (hit.collider ? d < nearest : d <= nearest) {
					nearest = d;
					hit.collider = collider;
				}
			}
			return hit.collider;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		// The maximum is excluded.
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}

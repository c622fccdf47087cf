// Stands in for the Unity engine: the player loop that runs the scripts, and what a host needs to drive it
// (a scene builder per scene name, a frame, a mouse press).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		// Builds a scene's objects, as its scene file holds them.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string levelToLoad;
		static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		static double now;
		static bool building;

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		// A fresh player: no objects, no saves, the clock at zero.
		public static void Start (int width, int height)
		{
			DestroyObjects (true);
			routines.Clear ();
			PlayerPrefs.saved.Clear ();
			now = 0;
			levelToLoad = Application.loadedLevelName = null;
			Screen.width = width;
			Screen.height = height;
		}

		public static void Frame ()
		{
			now += FrameTime;
			Time.deltaTime = FrameTime;
			foreach (MonoBehaviour script in Running ()) {
				if (!script.started && IsRunning (script)) {
					script.started = true;
					script.Call ("Start");
				}
			}
			foreach (MonoBehaviour script in Running ()) {
				if (script.started && IsRunning (script)) {
					script.Call ("Update");
				}
			}
			foreach (var r in routines.ToList ()) {
				if (r.at <= now + 1e-6 && routines.Remove (r) && r.owner) {
					StepRoutine (r.owner, r.routine);
				}
			}
			Input.pressed = false;
			if (levelToLoad != null) {
				Load ();
			}
		}

		// A mouse press at a screen point, in the next frame.
		public static void Press (Vector2 point)
		{
			Input.mousePosition = new Vector3 (point.x, point.y, 0);
			Input.pressed = true;
			Frame ();
		}

		// Runs a coroutine to its next yield; it goes on when the wait it yielded is over.
		internal static void StepRoutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add ((owner, routine, now + (wait == null ? 0 : wait.seconds)));
			}
		}

		// Awake, once, for the scripts of an object that is active, when no scene is being built.
		internal static void Awaken (GameObject go)
		{
			if (building) {
				return;
			}
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ()) {
				if (!script.awoken) {
					script.awoken = true;
					script.Call ("Awake");
				}
			}
		}

		static bool IsRunning (MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Running ()
		{
			return objects.ToList ().SelectMany (go => go.GetComponents<MonoBehaviour> ()).Where (IsRunning).ToList ();
		}

		static void DestroyObjects (bool keptToo)
		{
			foreach (GameObject go in objects.Where (go => keptToo || !go.kept).ToList ()) {
				go.destroyed = true;
				go.components.ForEach (c => c.destroyed = true);
				objects.Remove (go);
			}
		}

		static void Load ()
		{
			string name = levelToLoad;
			levelToLoad = null;
			DestroyObjects (false);
			Application.loadedLevelName = name;
			Console.WriteLine ("Loaded scene " + name);
			building = true;
			Scenes [name] ();
			building = false;
			foreach (GameObject go in objects.ToList ()) {
				if (go.activeInHierarchy) {
					Awaken (go);
				}
			}
		}
	}
}

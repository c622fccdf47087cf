// Does Unity's part for the game's scripts: makes the ad manager, loads MenuPage, runs the player loop and
// plays a player's commands, read from standard input one a line: click NAME, wait SECONDS, enter NAME,
// show NAME.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
	static void Main (string[] args)
	{
		// Makes float.Parse and every ToString without a culture use '.' decimals whatever the
		// machine's locale; the wait command also names the culture itself.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The first argument sets the screen as WIDTHxHEIGHT: "800x600" splits into 800 and 600.
		// An argument with no 'x' leaves one part, and size [1] throws.
		string[] size = (args.Length > 0 ? args [0] : "1280x720").Split ('x');
		Start (int.Parse (size [0]), int.Parse (size [1]));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// At most two parts, so a name may hold spaces: "click Main Camera" gives the command
			// click and the name Main Camera.
			string[] words = line.Trim ().Split (' ', 2);
			string name = words.Length > 1 ? words [1].Trim () : "";
			switch (words [0]) {
			case "click":
				Click (name);
				break;
			case "wait":
				Wait (float.Parse (name, CultureInfo.InvariantCulture));
				break;
			case "enter":
				Enter (name);
				break;
			case "show":
				Show (name);
				break;
			case "":
				break;
			default:
				Console.WriteLine ("Unknown command: " + line);
				break;
			}
		}
	}

	public static void Start (int width = 1280, int height = 720)
	{
		Scenes.Register ();
		Engine.Start (width, height);
		// Made after Engine.Start, which clears every object; its Awake runs at once, since no
		// scene is building, and marks it kept across scene loads.
		new GameObject ("PromiseAdsManager").AddComponent<PromiseAdsManager> ();
		Application.LoadLevel ("MenuPage");
		// LoadLevel only names the scene, so this frame builds MenuPage at its end and awakens it;
		// its scripts' Start and Update first run in the next frame.
		Engine.Frame ();
	}

	public static void Wait (float seconds)
	{
		// One frame per 0.02 seconds, rounded to even: wait 1 runs 50 frames, wait 0.03 runs 2,
		// and wait 0.01 rounds 0.5 down to none, as does any negative wait.
		for (int i = (int)Math.Round (seconds / Engine.FrameTime); i > 0; i--) {
			Engine.Frame ();
		}
	}

	// A press where the active object shows on screen: a GUITexture's screen rect, else where the main
	// camera shows it.
	public static void Click (string name)
	{
		GameObject go = GameObject.Find (name);
		if (!go) {
			Console.WriteLine (name + " is not active: nothing pressed");
			return;
		}
		Vector2 point;
		if (go.guiTexture) {
			Rect r = go.guiTexture.GetScreenRect ();
			point = new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		} else {
			Camera camera = Camera.main;
			Vector3 d = go.transform.position - camera.transform.position;
			float halfHeight = camera.orthographicSize, halfWidth = halfHeight * Screen.width / Screen.height;
			// Maps the offset from the camera across its orthographic view, ignoring z: with size
			// 5 at 1280x720, halfWidth is about 8.89, so an object 4.44 to the right lands near x
			// 960.
			point = new Vector2 ((d.x / halfWidth + 1) * Screen.width / 2, (d.y / halfHeight + 1) * Screen.height / 2);
		}
		// A point on the screen's edge counts as off screen too.
		if (point.x <= 0 || point.x >= Screen.width || point.y <= 0 || point.y >= Screen.height) {
			Console.WriteLine (name + " is off screen: nothing pressed");
			return;
		}
		Console.WriteLine ("Click on " + name);
		Engine.Press (point);
	}

	// The Playerbody drives into the trigger; OnTriggerEnter reaches the scripts of both.
	public static void Enter (string name)
	{
		GameObject trigger = GameObject.Find (name), body = GameObject.FindWithTag ("Playerbody");
		if (!trigger || !body) {
			Console.WriteLine ("No active " + (body ? name : "Playerbody") + ": nothing entered");
			return;
		}
		Console.WriteLine ("The Playerbody enters " + name);
		// The body moves first, so its position is the trigger's when the scripts answer; the
		// trigger's scripts hear of it before the body's.
		body.transform.position = trigger.transform.position;
		trigger.SendMessage ("OnTriggerEnter", body.GetComponent<Collider> ());
		body.SendMessage ("OnTriggerEnter", trigger.GetComponent<Collider> ());
	}

	public static void Show (string name)
	{
		// Searches all objects, inactive ones too, unlike GameObject.Find.
		GameObject go = Engine.Objects.FirstOrDefault (o => o.name == name);
		if (go == null) {
			Console.WriteLine ("No object " + name);
			return;
		}
		Console.WriteLine (name + ": " + (go.activeInHierarchy ? "active" : "not active") + ", position " + go.transform.position);
		foreach (Component c in go.GetComponents<Component> ()) {
			Console.WriteLine ("  " + c.GetType ().Name);
			// Walks from the component's own type up to, but not including, Component;
			// DeclaredOnly prints each member once, at the type that declares it.
			for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType) {
				foreach (MemberInfo m in t.GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
					if (m is FieldInfo f) {
						Console.WriteLine ("    " + f.Name + " = " + Format (f.GetValue (c)));
					} else if (m is PropertyInfo p && p.GetIndexParameters ().Length == 0) {
						Console.WriteLine ("    " + p.Name + " = " + Format (p.GetValue (c)));
					}
				}
			}
		}
	}

	static string Format (object value)
	{
		if (value is UnityEngine.Object o) {
			// A destroyed object prints as null, through its bool conversion.
			return o ? o.name : "null";
		}
		// A string is an IEnumerable of its chars, so it is kept whole; arrays such as a Vector3[]
		// print item by item.
		if (value is IEnumerable list && !(value is string)) {
			return "[" + string.Join (", ", list.Cast<object> ().Select (Format)) + "]";
		}
		return value == null ? "null" : value.ToString ();
	}
}

// Stands in for the Unity engine: its objects, components and script base classes, in their plainest form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares false, as in Unity.
		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static void Destroy (Object o)
		{
			// Takes effect at once here; Unity destroys the object after the current update loop.
			o.destroyed = true;
			Component c = o as Component;
			if (c != null) {
				c.gameObject.components.Remove (c);
			}
		}

		public override string ToString ()
		{
			// Unity's ToString adds the type in parentheses after the name; here it is the name
			// alone.
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			foreach (GameObject go in transform.Tree ()) {
				if (go.activeInHierarchy) {
					Engine.Awaken (go);
				}
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			if (activeInHierarchy) {
				Engine.Awaken (this);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				script.Call (methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 forward { get; private set; } = new Vector3 (0, 0, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		// A child's position follows its parent.
		public Vector3 position {
			// Adds the parent's position only; Unity's also applies the parent's rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void LookAt (Transform target)
		{
			// Sets only forward; Unity's LookAt turns the whole rotation.
			forward = (target.position - position).normalized;
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}

		// This object and all below it.
		internal IEnumerable<GameObject> Tree ()
		{
			yield return gameObject;
			foreach (Transform child in children.ToList ()) {
				foreach (GameObject go in child.Tree ()) {
					yield return go;
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal bool awoken, started;

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time)
		{
			StartCoroutine (Calls (methodName, time, -1));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			StartCoroutine (Calls (methodName, time, repeatRate));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StepRoutine (this, routine);
		}

		IEnumerator Calls (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Call (methodName);
				if (repeatRate < 0) {
					yield break;
				}
				yield return new WaitForSeconds (repeatRate);
			}
		}

		// Calls the script's method of that name, private ones too, when it has one.
		internal void Call (string methodName, params object[] args)
		{
			(Type, string) key = (GetType (), methodName);
			if (!methods.TryGetValue (key, out MethodInfo method)) {
				method = methods [key] = key.Item1.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method != null) {
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}

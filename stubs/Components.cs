// Stands in for the Unity engine: the built-in components that the scripts use, with no rendering.
using System;

namespace UnityEngine
{
	// Stands in the viewport: its position runs from 0 to 1 across the screen, and pixelInset adds pixels.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color (1, 1, 1, 1);

		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			Console.WriteLine ("AudioSource on " + name + " plays");
		}
	}

	// Always orthographic, and never turned for its rays: they run along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag ("MainCamera");
				return go ? go.GetComponent<Camera> () : null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float halfHeight = orthographicSize, halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 c = transform.position;
			Vector3 origin = new Vector3 (c.x + (2 * position.x / Screen.width - 1) * halfWidth, c.y + (2 * position.y / Screen.height - 1) * halfHeight, c.z);
			return new Ray { origin = origin, screenPoint = position };
		}
	}
}

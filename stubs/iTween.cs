// Stands in for the iTween plug-in: a small working replacement with the calls the game makes.
// Each tween is a component on its object; after "delay" seconds it changes, over "time" seconds, the
// named axes of the position (MoveTo, MoveFrom) or local scale (ScaleFrom), or the alpha of the object's
// and its children's GUITextures and sprites (FadeTo). "easetype" is ignored: the change is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	bool from;
	// Where a From tween ends: the value the object had when it was called.
	Vector3 end;
	float waited;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args, false);
	}

	public static void MoveFrom (GameObject target, Hashtable args)
	{
		Launch (target, "move", args, true);
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args, true);
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Launch (target, "fade", args, false);
	}

	// A new tween of one kind replaces the one still waiting or running on that object.
	static void Launch (GameObject target, string kind, Hashtable args, bool from)
	{
		foreach (iTween old in target.GetComponents<iTween> ()) {
			if (old.kind == kind) {
				Destroy (old);
			}
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		if (from) {
			tween.end = tween.Value;
			tween.Value = tween.Goal (tween.Value);
		}
	}

	float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	Vector3 Value {
		get { return kind == "move" ? transform.position : transform.localScale; }
		set {
			if (kind == "move") {
				transform.position = value;
			} else {
				transform.localScale = value;
			}
		}
	}

	// The value with the named axes set to the numbers given.
	Vector3 Goal (Vector3 v)
	{
		return new Vector3 (Number ("x", v.x), Number ("y", v.y), Number ("z", v.z));
	}

	Color Faded (Color c, float share)
	{
		c.a += (Number ("alpha", c.a) - c.a) * share;
		return c;
	}

	void Update ()
	{
		float delay = Number ("delay", 0), time = Number ("time", 1);
		float before = Math.Clamp ((waited - delay) / time, 0, 1);
		waited += Time.deltaTime;
		float after = Math.Clamp ((waited - delay) / time, 0, 1);
		if (after <= before) {
			return;
		}
		// The share of what is left to go that this frame covers keeps the change linear.
		float share = (after - before) / (1 - before);
		if (kind == "fade") {
			foreach (GameObject go in transform.Tree ()) {
				if (go.guiTexture) {
					go.guiTexture.color = Faded (go.guiTexture.color, share);
				}
				SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
				if (sprite) {
					sprite.color = Faded (sprite.color, share);
				}
			}
		} else {
			Value += ((from ? end : Goal (Value)) - Value) * share;
		}
		if (after == 1) {
			Destroy (this);
		}
	}
}

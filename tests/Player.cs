using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One engine runs the scenes, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game through the scenes that the example builds, pressing and waiting as a player does.
public abstract class Player
{
	readonly StringWriter output = new StringWriter ();

	protected Player ()
	{
		Console.SetOut (output);
		// Statics outlive a scene load, as in a running game; a new process starts with it false.
		MenuPage.islevelcomplete = false;
	}

	protected int Printed (string text)
	{
		return Regex.Matches (output.ToString (), Regex.Escape (text)).Count;
	}

	protected static GameObject Get (string name)
	{
		return Engine.Objects.First (o => o.name == name);
	}

	protected static Vector3 At (string name)
	{
		return Get (name).transform.position;
	}

	protected static float Alpha (string name)
	{
		return Get (name).GetComponent<SpriteRenderer> ().color.a;
	}

	protected static void ToLevelSelect ()
	{
		Game.Wait (2.1f);
		Game.Click ("PlayBtn");
		Game.Wait (2.1f);
	}

	protected static void ToTrainPage (string level = "level1")
	{
		ToLevelSelect ();
		Game.Click (level);
		Game.Wait (2.5f);
	}

	// Play_Upgrade, then the frames that load Loading and the level and start the level.
	protected static void Play ()
	{
		Game.Click ("Play_Upgrade");
		Game.Wait (2 * Engine.FrameTime);
	}

	protected static void PlayLevel1 ()
	{
		Game.Start ();
		ToTrainPage ();
		Play ();
	}

	protected static void Complete ()
	{
		Game.Enter ("Target");
		Game.Wait (2.1f);
	}
}

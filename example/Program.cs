/*
 * Exercises S8Debug from a console program. It first logs at each level. For Assert and then
 * AssertFeature it runs three GUI passes in turn: one draws the dialog, one clicks inside it and
 * one shows it gone. It ends by switching loggingEnabled off.
 */
namespace Belsavel.Example
{
	using System;
	using System.Collections.Generic;
	using Belsavel.Core;
	using UnityEngine;

	// Calls each method of S8Debug once, as a game script would, and plays the engine's GUI passes
	// through the Unity stand-in.
	public class Program
	{
		private class Player
		{
			public string name = "Ada";
			public int level = 3;
			public List<string> items = new List<string> { "sword", "map" };
		}

		public static void Main()
		{
			var scores = new Dictionary<string, int> { { "Ada", 12 }, { "Bo", 7 } };
			S8Debug.Log("player {0}, scores {1}, target {2}", new Player(), scores, null);
			S8Debug.LogWarning("low health: {0}", 10);
			S8Debug.LogError("save failed: {0}", "disk full");
			S8Debug.LogFeature("Inventory", "picked up {0}", "map");
			new Program().OpenDoor();

			S8Debug.Assert(false, "health {0} is below zero", -5);
			RunGUIPass("the dialog is drawn");
			// The point (400, 300) lies inside the full-screen 800 by 600 button that the dialog
			// draws, so this pass closes it.
			RunGUIPass("a click dismisses it", new Vector2(400f, 300f));
			RunGUIPass("nothing is drawn");

			S8Debug.AssertFeature("Inventory", false, "item {0} is missing", "key");
			RunGUIPass("the dialog is drawn");
			RunGUIPass("a click dismisses it", new Vector2(10f, 10f));
			RunGUIPass("nothing is drawn");

			// loggingEnabled is static, so this silences every later call.
			S8Debug.loggingEnabled = false;
			Console.WriteLine("-- logging off: the next Log prints nothing");
			S8Debug.Log("not shown");
		}

		private static void RunGUIPass(string title, Vector2? click = null)
		{
			Console.WriteLine("-- GUI pass: " + title);
			GameObject.RunGUI(click);
		}

		private void OpenDoor()
		{
			S8Debug.LogMethod("door {0}", 2);
		}
	}
}

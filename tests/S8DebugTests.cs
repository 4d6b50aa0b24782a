namespace Belsavel.Core.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using UnityEngine;
	using Xunit;

	// One class: the stand-in's scene, its console and loggingEnabled are static.
	public class S8DebugTests
	{
		/// <summary>
		/// The dialog as one GUI pass draws it. It is a 400 by 180 area centred on the 800 by 600
		/// screen, at (800 - 400) / 2 = 200 and (600 - 180) / 2 = 210, over a clear button covering
		/// the whole screen.
		/// </summary>
		private const string kDialog =
			"TextArea (200, 210, 400, 180) MiddleCenter: {0}\nButton (0, 0, 800, 600) clear: True\n";

		/// <summary>
		/// A fixed newline keeps the expected strings the same on every platform.
		/// </summary>
		private readonly StringWriter _output = new StringWriter { NewLine = "\n" };

#pragma warning disable CS0414
		private class Item
		{
			public int id = 4;
			private string _name = "box";
		}

		private class Node
		{
			public Node next;
		}

		public S8DebugTests()
		{
			S8Debug.loggingEnabled = true;
			Application.isPlaying = true;
			Console.SetOut(_output);
			// A click dismisses any dialog that an earlier test left.
			GameObject.RunGUI(new Vector2(0f, 0f));
			Output();
		}

		private string Output()
		{
			var text = _output.ToString();
			_output.GetStringBuilder().Clear();
			return text;
		}

		[Fact]
		public void LogsEachLevelWithFormattedArguments()
		{
			S8Debug.Log("a {0} {1}", 1, "x");
			S8Debug.LogWarning("b {0}", 2.5m);
			S8Debug.LogError("c {0}", true);

			Assert.Equal("Log: a 1 x\nWarning: b 2.5\nError: c True\n", Output());
		}

		[Fact]
		public void DescribesEachKindOfArgument()
		{
			var node = new Node();
			// The self-reference shows that a field holding an object is printed as its type name
			// and not described again.
			node.next = node;
			S8Debug.Log(
				"{0}|{1}|{2}|{3}|{4}",
				null,
				new List<object> { 1, "a" },
				new Dictionary<string, int> { { "k", 2 } },
				new Item(),
				node);
			// A lone null binds as the whole params array, so the format string is logged
			// unformatted.
			S8Debug.Log("{0}", null);

			Assert.Equal(
				"Log: <null>|[\n1,\na,\n]|{\nk = 2,\n}|" +
				"Belsavel.Core.Tests.S8DebugTests+Item {\nid = 4,\n_name = box,\n}|" +
				"Belsavel.Core.Tests.S8DebugTests+Node {\nnext = Belsavel.Core.Tests.S8DebugTests+Node,\n}\n" +
				"Log: {0}\n",
				Output());
		}

		[Fact]
		public void LogFeatureTagsTheMessageWithTheFeatureInItsColour()
		{
			S8Debug.LogFeature("Net", "joined {0}", 3);
			var output = Output();
			S8Debug.LogFeature("Net", "joined {0}", 3);

			Assert.Matches("^Log: <color=#[0-9A-F]{6}><b>Net: </b>joined 3</color>\n$", output);
			Assert.Equal(output, Output());
		}

		[Fact]
		public void FeatureColourKeepsGreenAtLeast9B()
		{
			for (var i = 0; i < 40; i++)
			{
				S8Debug.LogFeature("feature" + i, string.Empty);
				var output = Output();
				// Skips the '#' and the two red digits to read green; for #A1C3E5 that is C3.
				var green = Convert.ToInt32(output.Substring(output.IndexOf('#') + 3, 2), 16);
				Assert.InRange(green, 0x9B, 0xFF);
			}
		}

		[Fact]
		public void LogMethodLogsTheCallerTaggedWithItsClass()
		{
			S8Debug.LogMethod();
			S8Debug.LogMethod("hp {0}", 9);

			var tag = "<b>S8DebugTests: </b>called method \"LogMethodLogsTheCallerTaggedWithItsClass\"";
			Assert.Matches(
				"^Log: <color=#[0-9A-F]{6}>" + tag + "</color>\nLog: <color=#[0-9A-F]{6}>" + tag + " - hp 9</color>\n$",
				Output());
		}

		[Fact]
		public void AssertLogsAWarningAndShowsADialogUntilAClick()
		{
			S8Debug.Assert(false, "broke {0}", 7);
			Assert.Equal("Warning: broke 7\n", Output());

			GameObject.RunGUI();
			GameObject.RunGUI();
			Assert.Equal(string.Format(kDialog, "broke 7") + string.Format(kDialog, "broke 7"), Output());

			GameObject.RunGUI(new Vector2(5f, 590f));
			Output();
			GameObject.RunGUI();
			Assert.Equal(string.Empty, Output());
		}

		[Fact]
		public void AssertFeatureShowsTheDialogWithoutALogLine()
		{
			S8Debug.AssertFeature("Net", false, "lost {0}", "host");
			// x = 799 is still inside, since the button ends before 800; this pass draws the
			// dialog once and closes it.
			GameObject.RunGUI(new Vector2(799f, 0f));
			GameObject.RunGUI();

			Assert.Equal(string.Format(kDialog, "lost host"), Output());
		}

		[Fact]
		public void NoDialogWhenTheConditionHoldsOrOutsidePlayMode()
		{
			S8Debug.Assert(true, "fine");
			S8Debug.AssertFeature("Net", true, "fine");
			// The warning still logs, but no dialog appears.
			Application.isPlaying = false;
			S8Debug.Assert(false, "edit mode");
			GameObject.RunGUI();

			Assert.Equal("Warning: edit mode\n", Output());
		}

		[Fact]
		public void LoggingDisabledLogsNothingAndShowsNoDialog()
		{
			S8Debug.loggingEnabled = false;
			S8Debug.Log("hidden");
			S8Debug.Assert(false, "hidden");
			S8Debug.AssertFeature("Net", false, "hidden");
			GameObject.RunGUI();

			Assert.Equal(string.Empty, Output());
		}
	}
}

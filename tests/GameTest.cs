using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

// The tests share one engine world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example's own scene, with no saved prefs, and drives it with the
/// example's typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(output);
		Start(false);
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>A new start of the game; keepSaved keeps what the last start saved.</summary>
	protected void Start(bool keepSaved)
	{
		World.Reset(keepSaved);
		Scene.Build();
	}

	/// <summary>Runs the lines as typed into the example and returns what they printed.</summary>
	protected string Do(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines) Commands.Run(line);
		return output.GetStringBuilder().ToString(from, output.GetStringBuilder().Length - from);
	}

	/// <summary>Runs the game's own call and returns what it printed.</summary>
	protected string Do(Action call)
	{
		int from = output.GetStringBuilder().Length;
		call();
		return output.GetStringBuilder().ToString(from, output.GetStringBuilder().Length - from);
	}

	protected State[] Stack { get { return GameNavigationController.Instance.navigationStack.Select(e => e.Key).ToArray(); } }
	protected GameObject Top { get { return GameNavigationController.Instance.navigationStack.Last().Value; } }

	/// <summary>The object of that name in the top panel, active or not.</summary>
	protected GameObject Named(string name, GameObject under = null)
	{
		GameObject root = under ?? Top;
		if (root.name == name) return root;
		foreach (Transform child in root.transform)
		{
			GameObject found = Named(name, child.gameObject);
			if (found != null) return found;
		}
		return null;
	}

	protected bool Active(string name) { return Named(name).activeInHierarchy; }

	/// <summary>Agrees to the GDPR consent popup that the first start shows.</summary>
	protected void Agree() { Do("tap OnAgree", "wait 1"); }

	protected void OpenLevel(string level)
	{
		Agree();
		Do("tap OnPlayButtonClicked", "tap OnLevelClicked " + level, "wait 0.5");
	}

	protected static string[] Repeat(int count, params string[] lines)
	{
		return Enumerable.Range(0, count).SelectMany(i => lines.Select(l => string.Format(l, i))).ToArray();
	}
}

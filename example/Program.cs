// Reads typed input and plays the device's part: taps, touches, time passing, a look at the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Commands.Run(line);
		}
		World.Quit();
	}
}

public static class Commands
{
	/// <summary>Carries out one line of input, then runs one frame.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
			case "tap": Tap(words[1], words.Skip(2).ToArray()); break;
			case "touch": Touch(words[1], words[2], words.Length > 3 ? int.Parse(words[3]) : 1); break;
			case "wait": World.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "show": Show(words.Length > 1 ? words[1] : null); break;
			case "quit": World.Quit(); return;
			default: Console.WriteLine("commands: tap METHOD [NAME...], touch A B [FRAMES], wait SECONDS, show [NAME], quit"); return;
			}
		}
		catch (Exception e)
		{
			Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
		}
		World.Step();
	}

	/// <summary>Objects of the open panels, top panel first, then the other objects of the scene.</summary>
	static List<GameObject> Objects(bool withInactive)
	{
		List<GameObject> found = new List<GameObject>();
		var stack = GameNavigationController.Instance.navigationStack;
		for (int i = stack.Count - 1; i >= 0; i--) AddTree(stack[i].Value, found, withInactive);
		foreach (GameObject go in World.objects)
			if (go.activeInHierarchy && !found.Contains(go)) found.Add(go);
		return found;
	}

	static void AddTree(GameObject go, List<GameObject> found, bool withInactive)
	{
		if (!withInactive && !go.activeInHierarchy) return;
		found.Add(go);
		foreach (Transform child in go.transform) AddTree(child.gameObject, found, withInactive);
	}

	/// <summary>The active objects of the top panel: a popup's backdrop covers the screens below it.</summary>
	static List<GameObject> OnTop()
	{
		List<GameObject> found = new List<GameObject>();
		var stack = GameNavigationController.Instance.navigationStack;
		AddTree(stack[stack.Count - 1].Value, found, false);
		return found;
	}

	/// <summary>The active object of that name that a finger can reach, or null with the reason printed.</summary>
	static GameObject Reachable(string name)
	{
		GameObject go = OnTop().Find(g => g.name == name);
		Collider collider = go == null ? null : go.GetComponent<Collider>();
		if (go == null)
			Console.WriteLine("refused: " + (Objects(false).Exists(g => g.name == name) ? name + " is not on the top panel"
				: Objects(true).Exists(g => g.name == name) ? name + " is not active" : "there is no " + name));
		else if (collider != null && !collider.enabled)
			Console.WriteLine("refused: the collider of " + name + " is disabled");
		else
			return go;
		return null;
	}

	/// <summary>
	/// A tap on the first named object, which must be reachable, calling METHOD with all the named
	/// objects; the ones after the first are the button's own arguments and may be inactive.
	/// </summary>
	static void Tap(string method, string[] names)
	{
		GameObject[] args = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			args[i] = i == 0 ? Reachable(names[i]) : Objects(true).Find(g => g.name == names[i]);
			if (args[i] == null)
			{
				if (i > 0) Console.WriteLine("refused: there is no " + names[i]);
				return;
			}
		}
		foreach (GameObject go in OnTop())
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
				foreach (MethodInfo m in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
					if (m.Name == method && m.GetParameters().Length == args.Length)
					{
						m.Invoke(script, args);
						return;
					}
		Console.WriteLine("refused: no active object of the top panel has " + method + " for " + args.Length + " object(s)");
	}

	static void Touch(string a, string b, int frames)
	{
		GameObject first = Reachable(a), second = first == null ? null : Reachable(b);
		if (second != null) World.Touch(first, second, frames);
	}

	static void Show(string name)
	{
		var stack = GameNavigationController.Instance.navigationStack;
		Console.WriteLine("stack: " + string.Join(" > ", stack.Select(entry => entry.Key)));
		GameObject root = name == null ? stack[stack.Count - 1].Value : Objects(false).Find(g => g.name == name);
		if (root == null) Console.WriteLine("no active " + name);
		else Print(root, 0);
	}

	static void Print(GameObject go, int depth)
	{
		if (!go.activeInHierarchy) return;
		StringBuilder line = new StringBuilder(new string(' ', depth * 2) + go.name);
		UITexture texture = go.GetComponent<UITexture>();
		if (texture != null && texture.mainTexture != null) line.Append(" texture=" + texture.mainTexture.name + " " + texture.width + "x" + texture.height);
		if (texture != null && texture.fillAmount < 1f) line.Append(" fill=" + texture.fillAmount.ToString("0.###", CultureInfo.InvariantCulture));
		UIWidget widget = go.GetComponent<UIWidget>();
		if (widget != null && widget.alpha != 1f) line.Append(" alpha=" + Math.Max(0f, widget.alpha).ToString("0.###", CultureInfo.InvariantCulture));
		UILabel label = go.GetComponent<UILabel>();
		if (label != null && label.text != null) line.Append(" text=\"" + label.text + "\"");
		Collider collider = go.GetComponent<Collider>();
		if (collider != null) line.Append(collider.enabled ? " collider=on" : " collider=off");
		Console.WriteLine(line);
		foreach (Transform child in go.transform) Print(child.gameObject, depth + 1);
	}
}

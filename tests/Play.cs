using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's host, from scene 0 with no saved prefs, and keeps what it logs.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		mainmenu.exitads = true;
		Console.SetOut(output);
		host = new Host();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
			host.Run(line);
	}

	protected int Logged(string line)
	{
		return Regex.Matches(output.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
	}

	protected static GameObject Get(string name)
	{
		return Engine.Find(name, true);
	}

	protected static T Get<T>(string name)
	{
		return Get(name).GetComponent<T>();
	}

	protected static bool Active(string name)
	{
		return Get(name).activeInHierarchy;
	}

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}
}

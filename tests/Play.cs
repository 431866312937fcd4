using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start program does, with PlayerPrefs in memory, and plays it.</summary>
static class Play
{
	/// <summary>A first start of the game, or a later one that keeps what the last one saved.</summary>
	public static void Boot(bool keepPrefs = false)
	{
		Engine.Reset();
		if (!keepPrefs)
		{
			PlayerPrefs.FilePath = null;
			OpenFeint.OpenFeint.Reset();
		}
		DevConfig._debugGame = false;
		// a new process starts the menu at its splash page
		typeof(Menu).GetField("_justBooted", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
		UnityEngine.Random.InitState(1);
		Scenes.Start();
	}

	/// <summary>Plays on with the touches; the game's code must have thrown nothing so far.</summary>
	public static void For(float seconds, params string[] touches)
	{
		List<Touching> list = new List<Touching>();
		foreach (string touch in touches) list.Add(Touching.Parse(touch));
		Program.Play(seconds, list, false);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>Boots, loads the run scene and touches once its story is told: the run is on.</summary>
	public static void StartRun()
	{
		Boot();
		Engine.LoadScene("RunnerRunning");
		For(4, "3.8");
	}

	public static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

	public static object Field(object o, string name)
	{
		for (System.Type t = o.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (f != null) return f.GetValue(o);
		}
		throw new System.MissingFieldException(name);
	}

	public static string State()
	{
		return Field(Find<StateMachine>(), "_currentState").GetType().Name;
	}

	public static GameObject Runner { get { return GameObject.Find("Runner"); } }
}

// The start: plays the game headless from its boot scene for SECONDS seconds, with the touches
// given, on the engine stand-in in stubs/. Usage: dotnet run --project host -- SECONDS [TOUCH]...
// A TOUCH is T[+D][@X,Y]: at T seconds, held D seconds (one frame by default), at screen pixel
// X,Y counted from the bottom left (the centre by default).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public class Touching
{
	public float start, hold;
	public Vector2 position;

	public static Touching Parse(string text)
	{
		Match m = Regex.Match(text, @"^([0-9.]+)(?:\+([0-9.]+))?(?:@([0-9.]+),([0-9.]+))?$");
		if (!m.Success) throw new FormatException("a touch is T[+D][@X,Y]: " + text);
		return new Touching
		{
			start = Number(m.Groups[1].Value),
			hold = m.Groups[2].Success ? Number(m.Groups[2].Value) : 0,
			position = m.Groups[3].Success ? new Vector2(Number(m.Groups[3].Value), Number(m.Groups[4].Value)) : new Vector2(Screen.width / 2, Screen.height / 2)
		};
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public bool IsDown(float time) { return time >= start - 0.001f && time < start + Math.Max(hold, Engine.FixedStep) - 0.001f; }
}

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.WriteLine("usage: dotnet run --project host -- SECONDS [T[+D][@X,Y]]...");
			return 2;
		}
		List<Touching> touches = new List<Touching>();
		for (int i = 1; i < args.Length; i++) touches.Add(Touching.Parse(args[i]));

		PlayerPrefs.FilePath = Environment.GetEnvironmentVariable("RUNNER_PREFS") ?? "runner.prefs";
		DevConfig._debugGame = true;
		Scenes.Start();
		Play(float.Parse(args[0], CultureInfo.InvariantCulture), touches, true);
		return 0;
	}

	/// <summary>Plays frame by frame with the touches, timed from now; prints what a player would
	/// watch for.</summary>
	public static void Play(float seconds, List<Touching> touches, bool report)
	{
		string page = null;
		float start = Time.time;
		int frames = (int)Math.Round(seconds / Engine.FixedStep);
		for (int frame = 0; frame < frames; frame++)
		{
			Touching down = touches.Find(t => t.IsDown(Time.time - start));
			Input.SetTouch(down != null, down != null ? down.position : new Vector2(0, 0));
			Engine.Step();
			if (!report) continue;
			string shown = MenuPage();
			if (shown != page && shown != null) Console.WriteLine("Page shown: " + shown);
			page = shown;
			if (frame % 50 == 49) Console.WriteLine(Status());
		}
	}

	static object Field(object o, string name)
	{
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	static string MenuPage()
	{
		Menu menu = (Menu)UnityEngine.Object.FindObjectOfType(typeof(Menu));
		Stack stack = menu ? (Stack)Field(menu, "_menuPageStack") : null;
		return stack != null && stack.Count > 0 ? stack.Peek().GetType().Name : null;
	}

	/// <summary>The time, the scene, the HUD's texts, the hero and the music volume.</summary>
	public static string Status()
	{
		string line = "t=" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " scene=" + Application.loadedLevelName;
		GameObject hud = GameObject.Find("HUD");
		if (hud)
		{
			line += " hud=[";
			foreach (string text in new string[] { "DistanceText", "KillText", "ComboText", "TimeText" })
				line += hud.transform.Find(text).GetComponent<TextMesh>().text + "|";
			line += "]";
		}
		GameObject runner = GameObject.Find("Runner");
		if (runner)
		{
			object state = Field(runner.GetComponent<StateMachine>(), "_currentState");
			line += " runner=" + runner.transform.position + " " + (state != null ? state.GetType().Name : "-")
				+ " speed=" + runner.GetComponent<RunnerController>().runSpeed.ToString("0.0", CultureInfo.InvariantCulture);
		}
		GameObject background = GameObject.Find("Background_Main");
		if (background) line += " background=" + background.renderer.material.mainTexture.name;
		GameObject audio = GameObject.Find("AudioManager");
		if (audio) line += " music=" + audio.audio.volume.ToString("0.00", CultureInfo.InvariantCulture);
		return line;
	}
}

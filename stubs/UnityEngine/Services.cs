// Stand-in for the game engine (Unity): time, touch input fed by the host, the application,
// PlayerPrefs on a plain file, resources registered by the host, logging and an immediate-mode
// GUI that draws nothing but keeps what was drawn in the last frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static int frameCount;
		public static float deltaTime { get { return Engine.FixedStep; } }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>One finger, set by the host before each frame; it also drives mouse button 0, as on a phone.</summary>
	public static class Input
	{
		static bool _wanted, _down, _wasDown;
		static Vector2 _wantedPosition, _position;

		internal static void Reset() { _wanted = _down = _wasDown = false; }

		/// <summary>Whether the finger is on the screen in the next frame, and where (pixels, origin bottom left).</summary>
		public static void SetTouch(bool down, Vector2 position) { _wanted = down; _wantedPosition = position; }

		internal static void BeginFrame()
		{
			_wasDown = _down;
			_down = _wanted;
			if (_down) _position = _wantedPosition;
		}

		public static int touchCount { get { return _down || _wasDown ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			TouchPhase phase = _down ? (_wasDown ? TouchPhase.Stationary : TouchPhase.Began) : TouchPhase.Ended;
			return new Touch { phase = phase };
		}

		public static Vector3 mousePosition { get { return new Vector3(_position.x, _position.y, 0); } }
		public static bool GetMouseButton(int button) { return button == 0 && _down; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && _down && !_wasDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !_down && _wasDown; }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>Every address the game asked to open, in order.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		internal static void Reset() { loadedLevelName = null; openedURLs.Clear(); }

		/// <summary>The level loads at the end of the frame, as in the engine.</summary>
		public static void LoadLevel(string name) { Engine._pendingLevel = name; }
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL: " + url); }
	}

	/// <summary>Kept in memory, and on the file at FilePath when one is set.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> _values = new Dictionary<string, string>();
		static string _filePath;

		public static string FilePath
		{
			get { return _filePath; }
			set
			{
				_filePath = value;
				_values.Clear();
				if (value == null || !File.Exists(value)) return;
				foreach (string line in File.ReadAllLines(value))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) _values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			}
		}

		public static bool HasKey(string key) { return _values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int i;
			return _values.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		static void Set(string key, string value)
		{
			_values[key] = value;
			Save();
		}

		internal static void Save()
		{
			if (_filePath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in _values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(_filePath, lines);
		}
	}

	/// <summary>What the host registered under a path; a texture nobody registered is a blank placeholder.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

		internal static void Reset() { _assets.Clear(); }

		public static void Register(string path, Object asset) { _assets[path] = asset; }

		public static Object Load(string path) { return Load(path, typeof(Texture2D)); }

		public static Object Load(string path, Type type)
		{
			Object asset;
			if (_assets.TryGetValue(path, out asset)) return asset;
			if (!typeof(Texture).IsAssignableFrom(type)) return null;
			Texture2D placeholder = new Texture2D(1, 1);
			placeholder.name = path;
			return _assets[path] = placeholder;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
	}

	/// <summary>One thing OnGUI drew: a texture or a label, with the GUI colour at the time.</summary>
	public class GUIDrawn
	{
		internal Rect rect;
		public Texture texture;
		public string text;
		public Color color;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		static List<GUIDrawn> _drawing = new List<GUIDrawn>();
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<GUIDrawn> drawn = new List<GUIDrawn>();

		internal static void Reset() { color = Color.white; _drawing.Clear(); drawn.Clear(); }

		internal static void BeginFrame()
		{
			_drawing = new List<GUIDrawn>();
			drawn = _drawing;
			color = Color.white;
		}

		public static void DrawTexture(Rect position, Texture image) { _drawing.Add(new GUIDrawn { rect = position, texture = image, color = color }); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		internal static void Label(Rect position, string text) { _drawing.Add(new GUIDrawn { rect = position, text = text, color = color }); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
	}
}

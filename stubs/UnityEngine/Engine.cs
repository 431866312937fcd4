// Stand-in for the game engine (Unity): the frame loop, coroutines, instancing and scene loads
// that the host program drives. One frame is one fixed step of 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction {}
	public class WaitForEndOfFrame : YieldInstruction {}

	public class WaitForSeconds : YieldInstruction
	{
		internal float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal IEnumerator _routine;
		internal string _name;
		internal bool _done;
		internal float _waitUntil;
		internal int _readyFrame;
		internal Coroutine _waitFor;
	}

	public static class Engine
	{
		public const float FixedStep = 0.02f;
		internal static readonly List<GameObject> _objects = new List<GameObject>();
		internal static bool _buildingAsset;
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<GameObject> _toDestroy = new List<GameObject>();
		static readonly List<Component> _pendingAwake = new List<Component>();
		static int _deferAwake;
		static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
		internal static string _pendingLevel;

		/// <summary>Builds the named scene; the host sets it. Awake runs once the whole scene exists.</summary>
		public static Action<string> SceneLoader;
		/// <summary>Exceptions thrown by the game's code; each is printed as the engine would log it.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>While true, new GameObjects are assets (prefabs): outside the scene, never awake.</summary>
		public static bool BuildingAssets { get { return _buildingAsset; } set { _buildingAsset = value; } }

		/// <summary>Ends everything, as quitting the game would; PlayerPrefs stay, and time goes on.</summary>
		public static void Reset()
		{
			foreach (GameObject go in _objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			_objects.Clear(); _coroutines.Clear(); _toDestroy.Clear(); _pendingAwake.Clear();
			_deferAwake = 0; _pendingLevel = null; _buildingAsset = false; Errors.Clear();
			Input.Reset(); GUI.Reset(); Application.Reset(); Resources.Reset(); Physics.Reset();
		}

		public static void LoadScene(string level)
		{
			_pendingLevel = null;
			foreach (GameObject go in _objects.ToArray())
				if (go.transform.parent == null && !go._keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = level;
			_deferAwake++;
			try { SceneLoader(level); }
			finally { _deferAwake--; }
			FlushAwake();
		}

		public static void Step()
		{
			Input.BeginFrame();
			foreach (MonoBehaviour b in Behaviours()) EnsureStarted(b);
			Call("FixedUpdate");
			Physics.Step();
			Call("Update");
			RunCoroutines();
			Call("LateUpdate");
			GUI.BeginFrame();
			Call("OnGUI");
			foreach (GameObject go in _toDestroy.ToArray()) DestroyNow(go);
			_toDestroy.Clear();
			if (_pendingLevel != null) LoadScene(_pendingLevel);
			Time.frameCount++;
			Time.time = Time.frameCount * FixedStep;
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in _objects.ToArray())
				if (go.ActiveInHierarchy) yield return go;
		}

		internal static IEnumerable<Component> LiveComponents()
		{
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go._components.ToArray())
					yield return c;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in LiveComponents())
				if (c is MonoBehaviour && c.enabled && !c._destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b._destroyed || !b.enabled || !b.gameObject.ActiveInHierarchy) continue;
				EnsureStarted(b);
				Invoke(b, message);
			}
		}

		static void EnsureStarted(MonoBehaviour b)
		{
			if (b._started) return;
			b._started = true;
			// Start is only called here and its return value is dropped, so a Start declared as
			// IEnumerator never runs its body; Unity runs such a Start as a coroutine.
			Invoke(b, "Start");
		}

		internal static void Invoke(Component c, string message)
		{
			MethodInfo m = FindMethod(c.GetType(), message);
			if (m == null || m.GetParameters().Length != 0) return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		/// <summary>The most derived method of that name, public or not, as the engine finds it.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (_methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			_methods[key] = found;
			return found;
		}

		internal static Type TypeByName(string name)
		{
			Type found;
			if (_types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) found = t;
			return _types[name] = found;
		}

		internal static void Awaken(Component c)
		{
			_pendingAwake.Add(c);
			if (_deferAwake == 0) FlushAwake();
		}

		static void FlushAwake()
		{
			while (_pendingAwake.Count > 0)
			{
				Component c = _pendingAwake[0];
				_pendingAwake.RemoveAt(0);
				// Awake goes out even when the component's object is inactive, while Unity waits
				// until the object is first activated; OnEnable is never sent by this stub.
				if (c is MonoBehaviour && !c._destroyed) Invoke(c, "Awake");
			}
		}

		internal static void MarkDestroyed(GameObject go)
		{
			if (go._isAsset) return;
			_toDestroy.Add(go);
		}

		static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform._children.ToArray()) DestroyNow(child.gameObject);
			// OnDestroy is never sent to the destroyed components, unlike Unity, which sends it.
			go._destroyed = true;
			foreach (Component c in go._components) c._destroyed = true;
			if (go.transform.parent != null) go.transform.parent._children.Remove(go.transform);
			_objects.Remove(go);
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> copies = new List<Component>();
			_deferAwake++;
			GameObject copy;
			try
			{
				copy = CloneTree(original, null, map, copies);
				copy.name = original.name + "(Clone)";
				foreach (Component c in copies) Remap(c, map);
			}
			finally { _deferAwake--; }
			FlushAwake();
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
		{
			bool asset = _buildingAsset;
			_buildingAsset = false;
			GameObject go = new GameObject(src.name);
			_buildingAsset = asset;
			go.active = src.active;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.rotation = src.transform.rotation;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src._components)
			{
				if (c is Transform) continue;
				// A shallow copy keeps lists and arrays shared with the original and also copies
				// private fields, whereas Unity's Instantiate gives each serialized collection its
				// own copy and copies only serialized fields.
				Component d = c.Copy();
				d.gameObject = go;
				d._destroyed = false;
				if (d is MonoBehaviour) ((MonoBehaviour)d)._started = false;
				d.OnCloned();
				go._components.Add(d);
				map[c] = d;
				copies.Add(d);
				Awaken(d);
			}
			foreach (Transform child in src.transform._children.ToArray())
				CloneTree(child.gameObject, go.transform, map, copies);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object o = v as Object;
					// Only fields that hold an Object directly are pointed at the copy; references
					// inside arrays or lists still lead into the original tree, while Unity would
					// remap them too.
					if (!ReferenceEquals(o, null) && map.ContainsKey(o)) f.SetValue(c, map[o]);
				}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine();
			c._owner = owner; c._routine = routine; c._name = name;
			_coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in _coroutines)
				if (c._owner == owner && c._name == name) c._done = true;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c._routine.MoveNext()) { c._done = true; return; }
			}
			catch (Exception e) { Report(e); c._done = true; return; }
			object y = c._routine.Current;
			// Every yield, WaitForEndOfFrame included, resumes no sooner than the next frame's
			// coroutine pass after Update, while Unity resumes a WaitForEndOfFrame later in the
			// same frame.
			c._readyFrame = Time.frameCount + 1;
			c._waitUntil = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y)._seconds : 0;
			c._waitFor = y as Coroutine;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in _coroutines.ToArray())
			{
				if (c._done || !c._owner || !c._owner.gameObject.ActiveInHierarchy) { _coroutines.Remove(c); continue; }
				if (Time.frameCount >= c._readyFrame && Time.time >= c._waitUntil - 0.0001f
					&& (c._waitFor == null || c._waitFor._done))
					Advance(c);
			}
		}
	}
}

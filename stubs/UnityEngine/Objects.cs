// Stand-in for the game engine (Unity): objects, components and messages, run headless.
// Only the members the game's scripts call, kept plain; Engine.cs holds the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) {}
	}

	public class Object
	{
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal bool _destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o._destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(b, null)) return !Alive(a);
			if (ReferenceEquals(a, null)) return !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && _destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Only the name is returned, while Unity's ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object o)
		{
			if (!o) return;
			// A component is marked and removed from its object at once, so GetComponent stops
			// finding it in the same frame; Unity delays destroying a component until after the
			// current update loop.
			if (o is GameObject) Engine.MarkDestroyed((GameObject)o);
			else if (o is Component) { Component c = (Component)o; c._destroyed = true; c.gameObject._components.Remove(c); }
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			// A child object marks its root to be kept, while Unity keeps only root objects and
			// warns about a child instead.
			if (go) go.transform.root.gameObject._keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = Engine.Clone(go);
			return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.LiveComponents())
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (Component c in Engine.LiveComponents())
				if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _keepOnLoad;
		internal bool _isAsset;
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			_isAsset = Engine._buildingAsset;
			transform = new Transform();
			transform.gameObject = this;
			_components.Add(transform);
			if (!_isAsset) Engine._objects.Add(this);
		}

		internal bool ActiveInHierarchy
		{
			get { return active && !_destroyed && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			// The name must match whole, so a name with '/' never matches a path here, unlike
			// Unity, which walks it as a path.
			foreach (GameObject go in Engine.LiveObjects())
				if (go.name == name) return go;
			return null;
		}

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			_components.Add(c);
			if (!_isAsset) Engine.Awaken(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string type) { return AddComponent(Engine.TypeByName(type)); }

		internal Component GetComponent(Type type)
		{
			foreach (Component c in _components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in _components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		internal Animation animation { get { return GetComponent<Animation>(); } }

		internal void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Deliver(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Deliver(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in _components.ToArray())
			{
				if (!(c is MonoBehaviour) || c._destroyed) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value }); }
				catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
			}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { gameObject.SendMessageUpwards(methodName); }

		/// <summary>An object of the scene and active, so it has a place in the world.</summary>
		internal bool InWorld { get { return !gameObject._isAsset && gameObject.ActiveInHierarchy; } }

		// A clone gets its own copies of what the engine keeps per component (a material, states).
		internal virtual void OnCloned() {}
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour
	{
		internal bool _started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> _children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (value != null) value._children.Add(this);
				position = p;
			}
		}

		internal Transform root { get { return _parent == null ? this : _parent.root; } }

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public void Translate(Vector3 translation) { position = position + translation; }

		/// <summary>A world point in this object's own space (no rotation here).</summary>
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 s = lossyScale, d = point - position;
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t._children)
					if (child.gameObject.name == part && !child.gameObject._destroyed) { next = child; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
	}
}

// Stand-in for the game engine (Unity): the built-in components and assets the game uses.
// They keep what they are told (textures, volumes, clips, emission); nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int width = 1, height = 1;
	}

	public class Texture2D : Texture
	{
		Color[] _pixels;
		internal Texture2D(int width, int height)
		{
			this.width = width; this.height = height;
			_pixels = new Color[width * height];
		}
		public void SetPixel(int x, int y, Color color) { _pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return _pixels[y * width + x]; }
		public void Apply() {}
	}

	public class Font : Object {}
	public class TextAsset : Object {}

	public class AudioClip : Object {}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Color color = Color.white;
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	/// <summary>Bounds are those of a unit box under the transform's position and scale; as on the
	/// engine, an asset or an inactive object has none (empty bounds).</summary>
	public class Renderer : Component
	{
		public Material material = new Material();
		public Bounds bounds { get { return InWorld ? new Bounds(transform.position, transform.lossyScale) : new Bounds(); } }
		internal override void OnCloned() { material = material.Copy(); }
	}

	public class MeshRenderer : Renderer {}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
	}

	public class MeshFilter : Component { public Mesh mesh; }
	public class TextMesh : Component { public string text = ""; }

	/// <summary>A box: center and size in the object's space, scaled by the transform; empty for an
	/// asset or an inactive object.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Bounds bounds
		{
			get
			{
				if (!InWorld) return new Bounds();
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(s, center), new Vector3(System.Math.Abs(s.x * size.x), System.Math.Abs(s.y * size.y), System.Math.Abs(s.z * size.z)));
			}
		}
	}

	public class BoxCollider : Collider {}
	public class CharacterController : Collider {}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Quaternion rotation = Quaternion.identity;
		public bool useGravity = true;

		/// <summary>An impulse away from the centre (lowered by upwardsModifier), fading to nothing at the radius.</summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 from = position - new Vector3(0, upwardsModifier, 0);
			Vector3 d = transform.position - from;
			float fade = 1 - Mathf.Clamp01(d.magnitude / radius);
			velocity += d.normalized * (force * fade);
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize = 5;
		internal float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get { foreach (Component c in Engine.LiveComponents()) if (c is Camera && c.enabled) return (Camera)c; return null; }
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;

		public void Play() {}

		/// <summary>As the engine does: a one-shot object that plays the clip where it is asked.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!_states.TryGetValue(name, out s)) _states[name] = s = new AnimationState();
				return s;
			}
		}

		public void CrossFade(string animation) {}

		internal override void OnCloned()
		{
			Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in _states) states[s.Key] = new AnimationState { wrapMode = s.Value.wrapMode };
			_states = states;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		/// <summary>How many particles have been emitted one-shot.</summary>
		public int emitted;
		public void Emit() { emitted++; }
	}
}

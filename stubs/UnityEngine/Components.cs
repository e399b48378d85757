// Stand-in for the game engine's components and assets (GUI textures and texts, cameras, renderers,
// materials, sounds, animations, colliders, particles): plain, printing what a person would see or hear.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, where Unity's Shader.Find gives null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			shader = source.shader;
		}
	}

	public class Font : Object
	{
		public Material material = new Material((Shader)null);
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>Pixels from the bottom left: centred on the position, sized by the scale, both times the screen.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2, p.y * Screen.height - h / 2, w, h);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font = new Font();
	}

	public class Camera : Behaviour { }

	public class Renderer : Component
	{
		public Material material = new Material((Shader)null);

		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.material = new Material(material);
			return copy;
		}
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Console.WriteLine("[anim] " + animation); }

		/// <summary>
		/// Does nothing and returns nothing here, where Unity queues the clip to play after the
		/// current one and returns its AnimationState.
		/// </summary>
		public void CrossFadeQueued(string animation) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;

		public void Play() { if (clip != null) Console.WriteLine("[sound] " + clip.name); }

		public void Stop() { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { if (clip != null) Console.WriteLine("[sound] " + clip.name); }
	}

	public class AudioListener : Behaviour { }

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public class ParticleAnimator : Component
	{
		private Color[] colors = Enumerable.Range(0, 5).Select(i => new Color(1, 1, 1, 1 - i / 4f)).ToArray();

		/// <summary>Reads and writes a copy, as the engine does.</summary>
		public Color[] colorAnimation { get => (Color[])colors.Clone(); set => colors = (Color[])value.Clone(); }
	}
}

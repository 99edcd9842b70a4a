// Stand-in for the Unity engine (UnityEngine): cameras, lights, flares, renderers, materials,
// particles and audio. Nothing is drawn or heard; each keeps what the scripts set.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Host.Live<Camera>().Find(c => c.gameObject.tag == "MainCamera"); }
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public float range = 10;
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour
	{
		public Color color;
		public float brightness;
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public void SetTextureScale(string name, Vector2 scale)
		{
		}

		public void SetTextureOffset(string name, Vector2 offset)
		{
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public bool castShadows = true;
		public bool receiveShadows = true;
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];
		internal float startWidth, endWidth;

		public void SetVertexCount(int count)
		{
			this.positions = new Vector3[count];
		}

		public void SetWidth(float start, float end)
		{
			this.startWidth = start;
			this.endWidth = end;
		}

		public void SetPosition(int index, Vector3 position)
		{
			this.positions[index] = position;
		}
	}

	public class ParticleSystem : Component
	{
	}

	/// <summary>A blank placeholder: no sound data.</summary>
	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;
		internal AudioClip lastOneShot;

		public void Play()
		{
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			this.lastOneShot = clip;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}

// Stand-in for the Unity engine's drawing and sound: each keeps what it is told and draws or plays nothing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject g = GameObject.FindWithTag ("MainCamera"); return g == null ? null : g.GetComponent<Camera> (); } }
	}

	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class Material : Object
	{
		public readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color> ();
		public readonly System.Collections.Generic.Dictionary<string, Vector2> offsets = new System.Collections.Generic.Dictionary<string, Vector2> ();
		public void SetColor (string propertyName, Color color) { colors [propertyName] = color; }
		public Color GetColor (string propertyName) { Color c; return colors.TryGetValue (propertyName, out c) ? c : Color.white; }
		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets [propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material () };
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
	}

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static float fogDensity;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class EllipsoidParticleEmitter : Component
	{
		public bool emit = true;
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Both drawing calls have empty bodies in this stub, while Unity draws these shapes in the
		/// editor's Scene view.
		/// </summary>
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1f;
		public int playCount;
		/// <summary>
		/// Play only counts calls in this stub and makes no sound, unlike Unity, which plays the
		/// clip.
		/// </summary>
		public void Play () { playCount++; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : UnityEngine.Behaviour { }
}

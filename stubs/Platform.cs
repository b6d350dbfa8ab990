// Stand-in for the Unity engine: input, saved values, the console, the device, sound, drawing and physics parts.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Space, R }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets the touches and the keys pressed this frame.
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>
		/// Always LinuxPlayer in this stub, unlike Unity, which reports the platform actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void OpenURL(string url) => System.Console.WriteLine("Opening " + url);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 here, unlike Unity, which gives the current screen's size.
		/// </summary>
		public static int width => 1920;
		public static int height => 1080;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets isPlaying, which then stays true until Stop; in Unity it turns false once
		/// a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	// Particles are kept in a list; they are not drawn.
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 velocity;
		}

		List<Particle> particles = new List<Particle>();
		public bool loop = true;
		public float gravityModifier;
		public int particleCount => particles.Count;
		public void Emit(int count) { for (int i = 0; i < count; i++) particles.Add(new Particle()); }
		public int GetParticles(Particle[] into)
		{
			int n = System.Math.Min(into.Length, particles.Count);
			particles.CopyTo(0, into, 0, n);
			return n;
		}
		public void SetParticles(Particle[] from, int size) => particles = new List<Particle>(from[..size]);
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}
}

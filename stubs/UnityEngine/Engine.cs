// Stand-in for the rest of the Unity engine that the scripts use: physics components, audio,
// textures, colours, time, logging, PlayerPrefs, Resources and the device's URL handler. There is no
// renderer, speaker or physics engine: sounds and URLs are printed, and contacts come from World.Touch.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool useGravity;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>Plays nothing aloud: each sound that a person would hear is printed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		void Hear(AudioClip sound)
		{
			if (sound != null && !mute && AudioListener.volume > 0f) Console.WriteLine("[sound] " + sound.name);
		}

		public void Play()
		{
			isPlaying = clip != null;
			Hear(clip);
		}

		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip sound) { Hear(sound); }
	}

	/// <summary>An image: its name (the Resources path it came from) and its size in pixels.</summary>
	public class Texture : Object
	{
		public readonly int width, height;

		public Texture(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>Particles are drawn by the renderer, which this stand-in doesn't have.</summary>
	public class EllipsoidParticleEmitter : Component
	{
		public bool emit;
		public void Emit() { }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public override string ToString() { return "(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)World.clock; } }
		public static float deltaTime { get { return World.frameLength * timeScale; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }

		public static void LogException(Exception e)
		{
			string trace = e.StackTrace ?? "";
			int end = trace.IndexOf('\n');
			Console.WriteLine(e.GetType().Name + ": " + e.Message + (trace.Length > 0 ? "\n  " + (end < 0 ? trace : trace.Substring(0, end)).Trim() : ""));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>
	/// Kept in memory, written to PlayerPrefs.txt in the working folder on Save and at quit, and read
	/// back at the next start.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] parts = line.Split('\t', 2);
							if (parts.Length == 2) values[parts[0]] = parts[1];
						}
				}
				return values;
			}
		}

		internal static void Reload(bool keepSaved)
		{
			values = null;
			if (!keepSaved && File.Exists(path)) File.Delete(path);
		}

		static string Get(string key, char type)
		{
			return Values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(2) : null;
		}

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static void SetInt(string key, int value) { Values[key] = "i:" + value; }
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetString(string key, string value) { Values[key] = "s:" + value; }
		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	/// <summary>Finds Resources/&lt;path&gt;.png beside the program; a missing file gives null.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			// The PNG header's IHDR chunk holds width and height as big-endian integers at bytes 16 and 20.
			return new Texture(path, BigEndian(png, 16), BigEndian(png, 20));
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public static class Application
	{
		/// <summary>The device would open the URL; here it is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scripts import this namespace but call nothing in it.</summary>
	public static class SceneManager { }
}

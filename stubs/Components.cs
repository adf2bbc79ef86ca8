// Stand-in for the Unity engine's components, input, UI and services, not the engine: only what
// the game's scripts call. There is no renderer, audio device or ads service behind it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360, scale = MathF.Sin(half) / MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			return new Quaternion { x = axis.x * scale, y = axis.y * scale, z = axis.z * scale, w = MathF.Cos(half) };
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180 / MathF.PI;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	// A 2D game: its objects turn about z alone, so the Euler angles are read about z.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public Vector3 localEulerAngles
		{
			get => new Vector3(0, 0, (MathF.Atan2(rotation.z, rotation.w) * 2 * Mathf.Rad2Deg + 360) % 360);
			set => rotation = Quaternion.AngleAxis(value.z, Vector3.forward);
		}
	}

	// A fixed orthographic view: 100 pixels a unit, the world's origin at the middle of a 1080 x 1920 screen.
	public class Camera : Component
	{
		public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();
		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x * 100 + 540, p.y * 100 + 960, 0);
	}

	public enum KeyCode { Return }

	// What the host passed on since the last frame holds for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool down, up;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		// The host's side: the left button pressed or released, a key pressed.
		public static void Press() => down = true;
		public static void Release() => up = true;
		public static void PressKey(KeyCode key) => keys.Add(key);

		internal static void EndFrame()
		{
			down = up = false;
			keys.Clear();
		}
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	// Linear between keys, clamped at the ends.
	public class AnimationCurve
	{
		readonly List<Keyframe> keys;

		public AnimationCurve(params Keyframe[] keys) => this.keys = keys.OrderBy(k => k.time).ToList();

		public void AddKey(float time, float value)
		{
			keys.Add(new Keyframe(time, value));
			keys.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public float Evaluate(float time)
		{
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Count; i++)
				if (time <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			return keys[keys.Count - 1].value;
		}
	}

	public class RuntimeAnimatorController : Object { }

	// Draws nothing: keeps the name of the state last played.
	public class Animator : Component
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public string state;
		public void Play(string stateName) => state = stateName;
	}

	public static class Resources
	{
		// The assets that the host registered, by path.
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public string sortingLayerName = "Default";
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class AudioClip : Object { }

	// No audio device: a clip played is printed.
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Kept in a file of the working folder, a "key=value" line each, read and written at each call.
	public static class PlayerPrefs
	{
		public const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() =>
			File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(kv => kv[0], kv => kv[1]) : new Dictionary<string, string>();

		public static int GetInt(string key) => Read().TryGetValue(key, out var value) ? int.Parse(value) : 0;

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Application
	{
		// No renderer: writes an empty placeholder file under the screenshot's name.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			File.WriteAllBytes(filename, new byte[0]);
			Console.WriteLine("screenshot: " + filename);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.Advertisements
{
	// Stand-in for the ads service: it takes the start-up and shows no ad.
	public static class Advertisement
	{
		public static void Initialize(string gameId, bool testMode)
		{
			if (string.IsNullOrEmpty(gameId)) throw new ArgumentException("ads: no game id");
			Console.WriteLine($"ads: initialized with id {gameId}, test mode {(testMode ? "on" : "off")}");
		}
	}
}

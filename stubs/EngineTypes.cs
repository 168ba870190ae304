// Stand-in for Unity's value types, Transform, time, input, prefs, resources, scenes and the
// built-in components the game touches (camera, 2D body and colliders, audio, particles).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		static Quaternion Axis(float degrees, int axis)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, (float)Math.Cos(h));
		}
		// Unity turns around z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 1) * Axis(x, 0) * Axis(z, 2); }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f)
			{
				double theta = Math.Acos(dot), sin = Math.Sin(theta);
				wa = (float)(Math.Sin((1 - t) * theta) / sin);
				wb = (float)(Math.Sin(t * theta) / sin);
			}
			var q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// The result is below max and never equal to it, whereas Unity's float overload can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Time
	{
		internal static double exactTime, exactUnscaled;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)exactTime; } }
		public static float unscaledTime { get { return (float)exactUnscaled; } }
		public static int frameCount { get; private set; }
		internal static void Advance()
		{
			unscaledDeltaTime = EngineHost.frameTime;
			deltaTime = EngineHost.frameTime * timeScale;
			exactTime += deltaTime;
			exactUnscaled += unscaledDeltaTime;
			frameCount++;
		}
		internal static void Reset() { exactTime = exactUnscaled = 0; timeScale = 1; deltaTime = unscaledDeltaTime = 0; frameCount = 0; }
	}

	public enum KeyCode { None, Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		internal static void Reset() { keysDown.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are wiped by EngineHost.Reset, and Save writes nothing,
		/// whereas Unity keeps prefs on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		static Object Load(string path, Type type)
		{
			// A path with no registered asset gives a new empty prefab or AudioClip here, where
			// Unity gives null. A registered asset of another type makes the generic Load throw a
			// cast exception, where Unity returns null.
			if (EngineHost.assets.TryGetValue(path, out Object asset)) return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			return EngineHost.Prefab(name);
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { ChineseSimplified = 40, ChineseTraditional = 41, English = 10, Unknown = 42 }

	public static class Application
	{
		public static int targetFrameRate;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage
		{
			get
			{
				string culture = System.Globalization.CultureInfo.CurrentUICulture.Name;
				return culture == "zh-TW" || culture == "zh-HK" ? SystemLanguage.ChineseTraditional
					: culture.StartsWith("zh") ? SystemLanguage.ChineseSimplified : culture.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}
		public static void Quit() { Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// The screen is always 540 by 960 and SetResolution ignores its arguments, while Unity
		/// reports and changes the real display size.
		/// </summary>
		public static int width { get { return 540; } }
		public static int height { get { return 960; } }
		public static int sleepTimeout;
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public class Transform : Component
	{
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		[NonSerialized] Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 world = position; SetParentRaw(value); position = world; }
		}
		internal void SetParentRaw(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		// A child sits at its parent's position plus its local offset; rotation and scale are not carried down.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
		float unitPixels { get { return Screen.height / (2 * orthographicSize); } }
		/// <summary>
		/// The camera is treated as orthographic and unrotated, unlike Unity. With size 5 a unit is
		/// 960 / 10 = 96 pixels, so screen point (366, 480) maps to the camera's x plus 1 and its
		/// own y.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / unitPixels, c.y + (p.y - Screen.height / 2f) / unitPixels, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * unitPixels + Screen.width / 2f, (p.y - c.y) * unitPixels + Screen.height / 2f, p.z - c.z);
		}
	}

	public enum ForceMode2D { Force }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			// Mass is taken as 1, unlike Unity, which divides the force by the body's mass.
			velocity += force * EngineHost.frameTime;
		}
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
	public class BoxCollider : Behaviour { }
	public class SphereCollider : Behaviour { }
	public class SpriteRenderer : Behaviour { public Color color = Color.white; }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>Host-side record of the last one-shot clip, since nothing is heard.</summary>
		[NonSerialized] public AudioClip lastOneShot;
		/// <summary>
		/// Nothing plays, so isPlaying stays true until Stop or Pause, whereas Unity clears it when
		/// a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public struct EmissionModule
		{
			internal ParticleSystem system;
			public bool enabled { get { return system.enableEmission; } set { system.enableEmission = value; } }
		}
		public EmissionModule emission { get { return new EmissionModule { system = this }; } }
		/// <summary>
		/// Simulate does nothing here, while Unity advances or restarts the particles.
		/// </summary>
		public void Simulate(float t, bool withChildren, bool restart) { }
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { name = "Texture2D " + width + "x" + height; }
		/// <summary>
		/// ReadPixels and Apply leave the texture unchanged, unlike Unity, which copies screen
		/// pixels and uploads them.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		internal static string active = "";
		public static Scene GetActiveScene() { return new Scene { name = active }; }
		/// <summary>The scene changes at the end of the frame: every object but those kept with DontDestroyOnLoad goes.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			EngineHost.pendingScene = sceneName;
			// The operation's isDone is never set, so a coroutine yielding it stays waiting, while
			// Unity's completes once the scene has loaded.
			return new AsyncOperation();
		}
	}
}

// Named by using directives only; a namespace needs a type to exist.
namespace UnityEngine.UI { internal class Namespace { } }
namespace UnityEngine.EventSystems { internal class Namespace { } }

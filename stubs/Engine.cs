// Stand-in for the Unity engine's object model and frame loop (UnityEngine.Object, GameObject,
// Component, Behaviour, MonoBehaviour, coroutines, invokes), plus EngineHost: the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return EngineHost.Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return EngineHost.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (obj != null) EngineHost.destroyQueue.Add((obj, Time.exactTime + t));
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineHost.Live().SelectMany(g => g.components).OfType<T>().ToArray();
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// This marks the root of whatever object is given, while Unity honours
			// DontDestroyOnLoad only for root objects and logs a warning for a child.
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool asset, keepOnLoad;
		public string tag = "Untagged";
		public int layer;
		bool active = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Add(typeof(Transform));
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.asset; } }

		internal void SetActiveSilently(bool value) { active = value; }
		public void SetActive(bool value)
		{
			active = value;
			// Activation sends only Awake, once per behaviour. This stub never sends OnEnable or
			// OnDisable, while Unity sends them on SetActive, AddComponent and Instantiate.
			if (value && inScene) EngineHost.AwakeTree(this);
		}

		internal Component Add(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (!EngineHost.IsEngineType(type))
				foreach (FieldInfo f in EngineHost.SerializedFields(type))
					if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Add(type);
			if (inScene && activeInHierarchy) EngineHost.Awake(c);
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A message that no component handles is dropped silently here, while Unity's default
		/// SendMessage logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) EngineHost.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/').Where(p => p != "").ToArray();
			if (parts.Length == 0) return null;
			IEnumerable<GameObject> found = EngineHost.Live().Where(g => g.name == parts[0] && (!name.StartsWith("/") || g.transform.parent == null));
			foreach (string part in parts.Skip(1))
				found = found.SelectMany(g => g.transform.children).Select(t => t.gameObject).Where(g => g.name == part && g.activeInHierarchy);
			return found.FirstOrDefault();
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return EngineHost.Live().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal double wakeTime;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			EngineHost.Advance(co);
			if (!co.done) EngineHost.coroutines.Add(co);
			return co;
		}
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, next = Time.exactTime + time, rate = repeatRate });
		}
		public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>The host's side of the engine (not Unity API): the frame loop, assets and input.</summary>
	public static class EngineHost
	{
		public const float frameTime = 0.02f;
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal double next; internal float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double when)> destroyQueue = new List<(Object, double)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly List<Func<bool>> tickers = new List<Func<bool>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;

		/// <summary>Raised after Reset, so that plug-in stand-ins clear their own state.</summary>
		public static event Action resetting;

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); assets.Clear(); tickers.Clear();
			pendingScene = null;
			SceneManagement.SceneManager.active = "";
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Reset();
			Application.platform = RuntimePlatform.Android;
			Random.InitState(Environment.TickCount);
			resetting?.Invoke();
		}

		/// <summary>What Resources.Load answers for this path; the asset leaves the scene.</summary>
		public static void Register(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null) go.transform.root.gameObject.asset = true;
			assets[path] = asset;
		}

		/// <summary>A new GameObject that stands outside the scene, as a prefab does: no messages.</summary>
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.asset = true;
			return go;
		}

		public static void SetMouse(Vector3 screenPosition) { Input.mousePosition = screenPosition; }
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
		public static void AddTicker(Func<bool> tick) { tickers.Add(tick); }

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / frameTime); i < n; i++) Step();
		}

		public static void Step()
		{
			Time.Advance();
			MonoBehaviour[] live = Behaviours();
			StartNew();
			if (Time.timeScale > 0)
				foreach (MonoBehaviour b in live) if (Runs(b)) Call(b, "FixedUpdate", null);
			// Bodies move only by their velocity, with no gravity, collisions or collision and
			// trigger messages, unlike Unity's 2D physics.
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			// LateUpdate is never sent, unlike Unity, which calls it after Update each frame.
			foreach (MonoBehaviour b in live) if (Runs(b)) Call(b, "Update", null);
			foreach (Invocation i in invokes.ToArray())
			{
				while (invokes.Contains(i) && !i.owner.destroyed && i.next <= Time.exactTime)
				{
					if (i.rate > 0) i.next += i.rate; else if (i.rate < 0) invokes.Remove(i); else i.next = Time.exactTime + 1e-9;
					Call(i.owner, i.method, null);
				}
				if (i.owner.destroyed) invokes.Remove(i);
			}
			Resume(co => !(co.wait is WaitForEndOfFrame));
			foreach (Func<bool> tick in tickers.ToArray()) if (!tick()) tickers.Remove(tick);
			StartNew(); // as Unity's delayed start: what this frame created starts before the frame ends
			Resume(co => co.wait is WaitForEndOfFrame);
			foreach (var d in destroyQueue.ToArray())
				if (d.when <= Time.exactTime) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			if (pendingScene != null) LoadScene();
			Input.keysDown.Clear();
		}

		static void StartNew()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start", null); }
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.inScene && g.activeInHierarchy).ToArray(); }

		static MonoBehaviour[] Behaviours() { return Object.FindObjectsOfType<MonoBehaviour>(); }

		static void Resume(Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (!which(co) || co.frame == Time.frameCount && co.wait == null) continue;
				bool ready = co.wait switch
				{
					WaitForSeconds _ => Time.exactTime >= co.wakeTime,
					Coroutine other => other.done,
					AsyncOperation op => op.isDone,
					_ => true,
				};
				if (!ready) continue;
				Advance(co);
				if (co.done) coroutines.Remove(co);
			}
		}

		internal static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = top.Current;
				co.frame = Time.frameCount;
				if (co.wait is WaitForSeconds w) co.wakeTime = Time.exactTime + w.seconds - 1e-6;
				return;
			}
			co.done = true;
		}

		internal static void Call(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
			object result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.destroyed && !b.awoken) { b.awoken = true; Call(c, "Awake", null); }
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awake(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		static void DestroyNow(Object obj)
		{
			// No OnDisable or OnDestroy message is sent when an object or component goes, unlike
			// Unity.
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				go.transform.parent = null;
				MarkDestroyed(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				// A Transform passed to Destroy falls to the last branch and is only marked
				// destroyed while staying in its object's list, whereas Unity refuses to destroy a
				// Transform and logs an error.
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
		}

		static void LoadScene()
		{
			// Only the old scene's objects are destroyed and none of the new scene's objects are
			// built, unlike Unity's scene loading.
			foreach (GameObject go in objects.Where(g => g.inScene && g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(go);
			SceneManagement.SceneManager.active = pendingScene;
			pendingScene = null;
		}

		internal static bool IsEngineType(Type t) { return t.Assembly == typeof(EngineHost).Assembly; }

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly && (IsEngineType(t) || f.IsPublic || f.IsDefined(typeof(SerializeField))))
						yield return f;
		}

		internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			// Anything other than a GameObject or component comes back as the same instance, while
			// Unity's Instantiate returns a new copy.
			if (!(original is GameObject) && !(original is Component)) return original;
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			// Only engine objects and arrays of them are remapped, so other field values are
			// shared by original and clone, while Unity deep-copies serialized data. Shared values
			// include an int array, a List or a plain class instance.
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
				foreach (FieldInfo f in SerializedFields(pair.Key.GetType()))
					f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			AwakeTree(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go.SetActiveSilently(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) map[c] = go.Add(c.GetType());
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParentRaw(go.transform);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field)] public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

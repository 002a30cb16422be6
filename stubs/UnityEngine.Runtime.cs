// Stand-in for Unity's player loop: the life cycle messages, Instantiate and Destroy, Invoke,
// coroutines, scaled time, scene loading, and the frame that the host runs. Engine is this
// stand-in's own entry point for the host; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1f;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction { }

	public sealed class AsyncOperation : YieldInstruction
	{
		internal readonly string scene;
		internal AsyncOperation(string scene) { this.scene = scene; }
		/// <summary>The scene loads at the end of the first frame in which this is true.</summary>
		public bool allowSceneActivation { get; set; } = true;
		public bool isDone { get; internal set; }
	}

	public static class Engine
	{
		/// <summary>
		/// Each Frame advances time by exactly this step times timeScale, however long the frame
		/// really took. In Unity, deltaTime follows the measured frame time.
		/// </summary>
		public const float FrameTime = 1f / 60f;

		sealed class InvokeCall { public MonoBehaviour owner; public string method; public double due; public float rate; public bool gone; }
		sealed class Routine
		{
			public MonoBehaviour owner; public IEnumerator body; public string name;
			public double untilTime = -1; public int untilFrame; public Func<bool> until; public bool done;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string pendingScene;

		/// <summary>The objects of the scenes now loaded, prefabs left out, in creation order.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;
		public static string SceneName { get; private set; }
		public static bool QuitRequested { get; internal set; }
		/// <summary>Called with the scene's name and whether a builder made it.</summary>
		public static event Action<string, bool> SceneLoaded;

		public static void RegisterScene(string name, Action build) => builders[name] = build;

		/// <summary>Takes an object and its children out of the scene: a prefab for Instantiate.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			prefab.isPrefab = true;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform) MakePrefab(child.gameObject);
		}

		// ---- frames ----

		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.BeginFrame();
			Physics2D.Step();
			EasyTouch.Dispatch();
			var live = Behaviours().ToList();
			foreach (var mb in live)
				if (!mb.started && Runs(mb)) { mb.started = true; Send(mb, "Start"); }
			// Only Start and Update are sent each frame here. Unity also sends FixedUpdate and
			// LateUpdate, which behaviours never receive in this stub.
			foreach (var mb in live)
				if (mb.started && Runs(mb)) Send(mb, "Update");
			DG.Tweening.DOTween.Step(Time.deltaTime);
			RunInvokes();
			RunRoutines();
			Input.EndFrame();
			var load = asyncLoads.FirstOrDefault(a => a.allowSceneActivation);
			if (load != null) { asyncLoads.Clear(); pendingScene ??= load.scene; load.isDone = true; }
			if (pendingScene != null) { var name = pendingScene; pendingScene = null; LoadScene(name); }
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime) && !QuitRequested; i++) Frame();
		}

		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.ToList().SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>();

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void SendApplicationPause(bool paused)
		{
			foreach (var mb in Behaviours().ToList())
				if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnApplicationPause", paused);
		}

		// ---- scenes ----

		internal static void RequestLoad(string name) => pendingScene = name;
		internal static AsyncOperation RequestLoadAsync(string name)
		{
			var op = new AsyncOperation(name);
			asyncLoads.Add(op);
			return op;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene and wakes it.</summary>
		public static void LoadScene(string name)
		{
			foreach (var go in objects.ToList())
				if (go.transform.parent == null && !go.keepOnLoad) Destroy(go);
			asyncLoads.Clear();
			SceneName = name;
			bool built = builders.TryGetValue(name, out var build);
			SceneLoaded?.Invoke(name, built);
			building = true;
			try { build?.Invoke(); }
			finally { building = false; }
			foreach (var go in objects.ToList())
				if (!go.destroyed && go.activeInHierarchy) WakeComponents(go);
		}

		// ---- life cycle ----

		internal static void Register(GameObject go) => objects.Add(go);

		internal static void KeepOnLoad(Object target)
		{
			var go = target is Component c ? c.gameObject : (GameObject)target;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keepOnLoad = true;
		}

		internal static Component AddComponent(GameObject go, Component c)
		{
			c.gameObject = go;
			go.components.Add(c);
			if (!building && !go.isPrefab && go.activeInHierarchy && c is MonoBehaviour mb) Wake(mb);
			return c;
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value || go.destroyed) return;
			bool was = go.activeInHierarchy;
			go.active = value;
			HierarchyChanged(go, was);
		}

		internal static void SetParent(Transform t, Transform newParent)
		{
			var world = t.position;
			bool was = t.gameObject.activeInHierarchy;
			t.parentTransform?.children.Remove(t);
			t.parentTransform = newParent;
			newParent?.children.Add(t);
			t.position = world;
			HierarchyChanged(t.gameObject, was);
		}

		static void HierarchyChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (building || go.isPrefab || was == now) return;
			if (now) Activate(go); else Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			WakeComponents(go);
			foreach (Transform child in go.transform)
				if (child.gameObject.active && go.activeInHierarchy) Activate(child.gameObject);
		}

		static void WakeComponents(GameObject go)
		{
			foreach (var c in go.components.ToList())
				if (c is MonoBehaviour mb && go.activeInHierarchy) Wake(mb);
		}

		/// <summary>Awake the first time, then OnEnable; OnApplicationPause(false) once after Awake.</summary>
		static void Wake(MonoBehaviour mb)
		{
			bool first = !mb.awoken;
			if (first) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && !mb.enableSent && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.enableSent = true;
				Send(mb, "OnEnable");
			}
			if (first && !mb.destroyed) Send(mb, "OnApplicationPause", false);
		}

		static void Deactivate(GameObject go)
		{
			foreach (var c in go.components.ToList())
				if (c is MonoBehaviour mb)
				{
					StopCoroutines(mb, null);
					if (mb.enableSent) { mb.enableSent = false; Send(mb, "OnDisable"); }
				}
			foreach (Transform child in go.transform)
				if (child.gameObject.active) Deactivate(child.gameObject);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled && !mb.enableSent) { mb.enableSent = true; Send(mb, "OnEnable"); }
			else if (!mb.enabled && mb.enableSent) { mb.enableSent = false; Send(mb, "OnDisable"); }
		}

		/// <summary>
		/// Destruction happens at once here: right after the call the object equals null and its
		/// components no longer turn up in GetComponent. Unity waits until after the current Update
		/// loop.
		/// </summary>
		internal static void Destroy(Object target)
		{
			if (target == null) return;
			if (target is Component c && !(target is Transform))
			{
				if (c is MonoBehaviour mb && mb.enableSent) { mb.enableSent = false; Send(mb, "OnDisable"); }
				if (c is MonoBehaviour awake && awake.awoken) Send(awake, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = target is Transform t ? t.gameObject : (GameObject)target;
			if (go.activeInHierarchy && !go.isPrefab) Deactivate(go);
			DestroyTree(go);
			go.transform.parentTransform?.children.Remove(go.transform);
			go.transform.parentTransform = null;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (var c in go.components.ToList())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform) DestroyTree(child.gameObject);
		}

		// ---- Instantiate ----

		/// <summary>
		/// A deep copy of the original's object and children with every component; references to
		/// objects inside the copied hierarchy (also in arrays and lists) point at the copies.
		/// </summary>
		internal static Object Clone(Object original, Action<Transform> place)
		{
			var root = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(root, null, map);
			copy.name = root.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList())
				Remap(c, map);
			place?.Invoke(copy.transform);
			if (!building && copy.activeInHierarchy) Activate(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			if (parent != null) { go.transform.parentTransform = parent; parent.children.Add(go.transform); }
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var cc = (Component)c.ShallowCopy();
				cc.gameObject = go;
				if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; mb.enableSent = false; }
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// Unity's Instantiate copies only serialized fields and leaves non-serialized ones at
		/// their initial values. Here every field of the script types keeps the original's value,
		/// private ones included. Collections other than arrays and List&lt;T&gt;, such as
		/// dictionaries, stay shared with the original.
		/// </summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var type = c.GetType(); IsScriptType(type); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(c, CopyValue(f.GetValue(c), map));
		}

		// The engine's own base classes hold its state, which the copy resets instead.
		static bool IsScriptType(Type t) => t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object);

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o:
					return map.TryGetValue(o, out var mapped) ? mapped : o;
				case Array a:
					var arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(arr.GetValue(i), map), i);
					return arr;
				case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (var item in list) copy.Add(CopyValue(item, map));
					return copy;
				default:
					return value;
			}
		}

		// ---- messages ----

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message if the behaviour has it; an exception is logged, as Unity does.</summary>
		internal static object Send(MonoBehaviour mb, string name, params object[] args)
		{
			var m = Find(mb.GetType(), name);
			if (m == null) return null;
			return Guard(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : args));
		}

		internal static object Call(MonoBehaviour mb, string name)
		{
			if (Find(mb.GetType(), name) == null) Debug.LogError($"{mb.GetType().Name}.{name} couldn't be called: no such method.");
			return Send(mb, name);
		}

		/// <summary>Runs game code; an exception is printed and the frame goes on.</summary>
		public static object Guard(Func<object> action)
		{
			try { return action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.WriteLine($"exception: {e.GetType().Name}: {e.Message}");
				Console.Error.WriteLine(e);
				return null;
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate) =>
			invokes.Add(new InvokeCall { owner = mb, method = method, due = Time.now + time, rate = rate });

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			foreach (var i in invokes.Where(i => i.owner == mb && (method == null || i.method == method))) i.gone = true;
			invokes.RemoveAll(i => i.gone);
		}

		/// <summary>Calls due in scaled time; a repeat shorter than a frame is caught up.</summary>
		static void RunInvokes()
		{
			foreach (var i in invokes.ToList())
				while (!i.gone && i.due <= Time.now + 1e-6)
				{
					if (i.owner.destroyed) { i.gone = true; break; }
					if (i.rate <= 0) i.gone = true;
					else i.due += i.rate;
					Call(i.owner, i.method);
				}
			invokes.RemoveAll(i => i.gone);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, Func<IEnumerator> body, string name)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the game object '{mb.name}' is inactive!");
				return null;
			}
			var enumerator = body();
			if (enumerator == null) return null;
			var r = new Routine { owner = mb, body = enumerator, name = name };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (var r in routines.Where(r => r.owner == mb && (name == null || r.name == name))) r.done = true;
		}

		static void Step(Routine r)
		{
			r.untilTime = -1; r.until = null; r.untilFrame = Time.frameCount + 1;
			bool more = (bool)(Guard(() => r.body.MoveNext()) ?? false);
			if (!more) { r.done = true; return; }
			// Any other yielded value, such as a Coroutine or an AsyncOperation, waits only one
			// frame here. Unity waits for the nested coroutine or the load to finish.
			switch (r.body.Current)
			{
				case WaitForSeconds w: r.untilTime = Time.now + w.seconds; break;
				case DG.Tweening.TweenWait t: r.until = t.Finished; break;
			}
		}

		static void RunRoutines()
		{
			foreach (var r in routines.ToList())
			{
				if (r.done || r.owner.destroyed) { r.done = true; continue; }
				bool ready = r.until != null ? r.until() : r.untilTime >= 0 ? Time.now + 1e-6 >= r.untilTime : Time.frameCount >= r.untilFrame;
				if (ready) Step(r);
			}
			routines.RemoveAll(r => r.done);
		}
	}
}

// Stand-in for the Unity player loop: scenes, prefabs, frames, physics steps, coroutines, messages and the host's controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Every printed line goes here.
		public static TextWriter Out = Console.Out;
		public static void Log(string line) => Out.WriteLine(line);

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<(string name, bool additive)> loads = new List<(string, bool)>();
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

		internal static double time, accumulator;
		internal static float timeScale = 1f;
		internal static int frame, physicsSteps;
		static bool inFrame, atEndOfFrame;
		internal static bool quitRequested;

		public static bool QuitRequested => quitRequested;
		public static IEnumerable<GameObject> Objects => scene.ToArray();
		public static GameObject FindAny(string name) => scene.FirstOrDefault(g => g.name == name);

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		public static void RegisterPrefab(string path, GameObject prefab) => prefabs[path] = MakePrefab(prefab);

		// Out of the scene: no Start or Update, not found by Find.
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				g.prefab = true;
				scene.Remove(g);
			}
			return go;
		}

		internal static GameObject Prefab(string path) => prefabs.TryGetValue(path, out GameObject p) ? p : null;

		// Every object not kept by DontDestroyOnLoad goes, then the scene is built.
		public static void LoadScene(string name) => Load(name, false);

		static void Load(string name, bool additive)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive)
				foreach (GameObject go in scene.ToArray())
					if (!Kept(go)) DestroyNow(go);
			build();
		}

		static bool Kept(GameObject go) => go.kept || (!(go.transform.parentTransform is null) && Kept(go.transform.parentTransform.gameObject));

		internal static void QueueLoad(string name, bool additive) => loads.Add((name, additive));
		internal static void QueueDestroy(Object obj) => toDestroy.Add(obj);

		public static void PressKey(KeyCode key) => nextKeys.Add(key);

		// Frames are real time: they run even when timeScale is 0.
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			inFrame = true;
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			// Each frame advances game time by a fixed 1/60 s times timeScale, unlike Unity, where
			// the step follows the measured frame time.
			double dt = timeScale / 60.0;
			time += dt;
			accumulator += dt;
			while (accumulator >= 0.02 - 1e-9)
			{
				accumulator -= 0.02;
				PhysicsStep();
			}
			StartPending();
			// Update is the only per-frame hook Frame calls; Unity also calls LateUpdate after
			// Update, which this loop does not do.
			CallAll("Update");
			RunRoutines(Phase.Update);
			atEndOfFrame = true;
			RunRoutines(Phase.EndOfFrame);
			atEndOfFrame = false;
			while (toDestroy.Count > 0)
			{
				DestroyNow(toDestroy[0]);
				toDestroy.RemoveAt(0);
			}
			while (loads.Count > 0)
			{
				var (name, additive) = loads[0];
				loads.RemoveAt(0);
				Load(name, additive);
			}
			keys.Clear();
			inFrame = false;
		}

		// OnApplicationQuit on every behaviour, then the PlayerPrefs are saved.
		public static void Quit()
		{
			// Only OnApplicationQuit is called and nothing is destroyed, whereas Unity goes on to
			// call OnDisable and OnDestroy as it shuts down.
			foreach (GameObject go in scene.ToArray())
				foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
					CallHook(m, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// For tests: every object gone; registered scenes and prefabs kept.
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) Gone(go);
			routines.Clear();
			toDestroy.Clear();
			loads.Clear();
			nextKeys.Clear();
			keys.Clear();
			touching.Clear();
			time = accumulator = 0;
			timeScale = 1f;
			frame = physicsSteps = 0;
			quitRequested = false;
			Random.Reseed();
			PlayerPrefs.Reload();
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				list.InsertRange(i + 1, list[i].transform.children.Select(t => t.gameObject));
			return list;
		}

		internal static List<GameObject> ActiveTree(GameObject root) => Tree(root).Where(g => g.activeInHierarchy).ToList();

		// After SetActive or a new parent: behaviours of objects that went inactive stop their coroutines.
		internal static void HierarchyChanged(GameObject root, List<GameObject> wasActive)
		{
			if (root.prefab) return;
			foreach (GameObject g in Tree(root))
			{
				bool now = g.activeInHierarchy;
				if (now == wasActive.Contains(g)) continue;
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
				{
					if (!now) StopRoutines(b);
					if (b.enabled) b.EnabledChanged(now);
				}
			}
		}

		// Behaviours of scene objects, taken before a pass; each is checked when its turn comes.
		static List<Behaviour> Behaviours() => scene.ToArray().SelectMany(g => g.components.OfType<Behaviour>()).ToList();

		static bool Live(Behaviour b) => !b.destroyed && b.enabled && !b.go.destroyed && b.go.activeInHierarchy;

		static void StartPending()
		{
			foreach (Behaviour b in Behaviours())
				if (!b.started && Live(b))
				{
					b.started = true;
					b.Begin();
				}
		}

		static void CallAll(string hook)
		{
			foreach (MonoBehaviour m in Behaviours().OfType<MonoBehaviour>())
				if (m.started && Live(m)) CallHook(m, hook);
		}

		static void PhysicsStep()
		{
			StartPending();
			CallAll("FixedUpdate");
			foreach (GameObject go in scene.ToArray())
				if (go.activeInHierarchy)
					foreach (Rigidbody rb in go.components.OfType<Rigidbody>())
					{
						// Gravity is a fixed -9.81 with no mass, drag or collision response,
						// unlike Unity, whose physics reads Physics.gravity and separates solid
						// colliders.
						if (rb.useGravity) rb.velocity += new Vector3(0, -9.81f * 0.02f, 0);
						go.transform.position += rb.velocity * 0.02f;
					}
			Triggers();
			physicsSteps++;
			RunRoutines(Phase.FixedUpdate);
		}

		// Enabled colliders of active scene objects.
		internal static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in scene)
				if (go.activeInHierarchy) list.AddRange(go.components.OfType<Collider>().Where(c => c.enabled));
			return list;
		}

		// OnTriggerEnter to both objects when two colliders begin to overlap, one a trigger, one with a Rigidbody.
		static void Triggers()
		{
			var all = Colliders();
			var boxes = all.Select(c => { c.GetBounds(out Vector3 min, out Vector3 max); return (min, max); }).ToArray();
			var now = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || ReferenceEquals(a.go, b.go) || a.rigidbody is null && b.rigidbody is null) continue;
					// Overlap is tested on the colliders' axis-aligned min and max boxes, whereas
					// Unity tests each collider's real shape.
					if (Enumerable.Range(0, 3).All(k => boxes[i].min[k] < boxes[j].max[k] && boxes[j].min[k] < boxes[i].max[k])) now.Add((a, b));
				}
			var before = new HashSet<(Collider, Collider)>(touching);
			touching = now;
			// Only OnTriggerEnter is sent; Unity also sends OnTriggerStay while a pair overlaps
			// and OnTriggerExit when it parts, and neither happens here.
			foreach (var (a, b) in now.Where(pair => !before.Contains(pair)))
			{
				Send(a.go, "OnTriggerEnter", b, true, false);
				Send(b.go, "OnTriggerEnter", a, true, false);
			}
		}

		// Removes the object (with its children) or the component now.
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			// Passing a Transform does nothing and logs nothing, unlike Unity, which logs an error
			// that a Transform can't be destroyed.
			if (obj is GameObject root)
			{
				var tree = Tree(root);
				foreach (GameObject g in tree)
					foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray()) CallHook(m, "OnDestroy");
				root.transform.SetParentRaw(null);
				tree.ForEach(Gone);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour m) CallHook(m, "OnDestroy");
				c.destroyed = true;
				StopRoutines(c);
				c.go.components.Remove(c);
			}
		}

		static void Gone(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				StopRoutines(c);
			}
			scene.Remove(g);
		}

		// Like Unity's serializer: a public array or List<> field left null gets an empty one.
		internal static void FillEmpty(Component c)
		{
			foreach (FieldInfo f in Object.SerializedFields(c.GetType()))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) != null) continue;
				if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		// Methods of that name, any access, declared on the type or its bases below MonoBehaviour.
		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
			return methodCache[(type, name)] = list.ToArray();
		}

		static readonly Dictionary<(Type, string), MethodInfo> hooks = new Dictionary<(Type, string), MethodInfo>();

		// Start, Update and the like: the method of that name without parameters, if any.
		internal static void CallHook(MonoBehaviour m, string name)
		{
			if (!hooks.TryGetValue((m.GetType(), name), out MethodInfo method))
				hooks[(m.GetType(), name)] = method = Methods(m.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
			if (method != null) Run(m, method, null);
		}

		static void Run(MonoBehaviour m, MethodInfo method, object[] args)
		{
			object result;
			try { result = method.Invoke(m, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return; }
			if (result is IEnumerator routine) StartRoutine(m, routine, null);
		}

		// A script's exception is printed and the game goes on, as in Unity.
		static void Report(Exception e)
		{
			MethodBase site = e.TargetSite;
			Log(e.GetType().Name + ": " + e.Message + (site == null ? "" : " (in " + site.DeclaringType?.Name + "." + site.Name + ")"));
		}

		static bool Takes(Type parameter, object value) =>
			value == null ? !parameter.IsValueType || Nullable.GetUnderlyingType(parameter) != null : parameter.IsInstanceOfType(value);

		// Every MonoBehaviour of an active object, disabled ones too; no numeric conversion of the value.
		internal static void Send(GameObject go, string name, object value, bool hasValue, bool requireReceiver)
		{
			if (go.destroyed || go.prefab || !go.activeInHierarchy) return;
			bool found = false;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo[] methods = Methods(m.GetType(), name);
				if (methods.Length == 0) continue;
				found = true;
				MethodInfo withValue = methods.FirstOrDefault(x => x.GetParameters().Length == 1 && Takes(x.GetParameters()[0].ParameterType, value));
				MethodInfo without = methods.FirstOrDefault(x => x.GetParameters().Length == 0);
				if (hasValue && withValue != null) Run(m, withValue, new[] { value });
				else if (without != null) Run(m, without, null);
				else if (withValue != null) Run(m, withValue, new[] { value });
				else Log("SendMessage " + name + ": " + m.GetType().Name + "." + name + " can't take " + (value == null ? "no value" : "a " + value.GetType().Name));
			}
			if (!found && requireReceiver) Log("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines ----

		enum Phase { FixedUpdate, Update, EndOfFrame }

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (!owner.go.activeInHierarchy)
			{
				Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			routines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopRoutines(Component owner)
		{
			foreach (Coroutine c in routines)
				if (ReferenceEquals(c.owner, owner)) c.done = true;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) c.done = true;
			if (c.done) return;
			object wait = c.routine.Current;
			if (wait is IEnumerator nested) wait = StartRoutine(c.owner, nested, null);
			c.wait = wait;
			c.frameMark = frame;
			c.stepMark = physicsSteps;
			if (wait is WaitForSeconds w) c.until = time + w.seconds;
			// The end of this frame, or of the next one when this frame's end has passed or not begun.
			if (wait is WaitForEndOfFrame && inFrame && !atEndOfFrame) c.frameMark = frame - 1;
		}

		static bool Ready(Coroutine c, Phase phase)
		{
			switch (c.wait)
			{
				case WaitForFixedUpdate _: return phase == Phase.FixedUpdate && physicsSteps > c.stepMark;
				case WaitForEndOfFrame _: return phase == Phase.EndOfFrame && frame > c.frameMark;
				case Coroutine child: return child.done;
				case WaitForSeconds _: return phase == Phase.Update && frame > c.frameMark && time >= c.until - 1e-6;
				default: return phase == Phase.Update && frame > c.frameMark;
			}
		}

		static void RunRoutines(Phase phase)
		{
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && Ready(c, phase)) Step(c);
			routines.RemoveAll(c => c.done);
		}
	}
}

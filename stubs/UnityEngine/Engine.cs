// Stand-in for the Unity engine's core: the scene, the frame loop, messages by name, invokes, coroutines,
// destroying, copying prefabs, level loads, trigger contacts and the printed output. The host drives it.
// A level asked for by LoadLevelAsync loads at the end of the next frame, so the frame that asked can draw a loading screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
			public int after_frame;
			public AsyncOperation operation;
			public string method;
		}

		static List<GameObject> scene = new List<GameObject>();
		static List<GameObject> built;
		static List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
		static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static Dictionary<string, KeyValuePair<int, Action>> levels = new Dictionary<string, KeyValuePair<int, Action>>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static double now;
		static int frame, pending_frame;
		static string pending_level;
		static AsyncOperation pending_operation;

		/// <summary>Every line the engine prints, in order; printed is raised for each.</summary>
		public static List<string> output = new List<string>();
		public static event Action<string> printed;
		internal static bool quit;
		public static bool quitting { get { return quit; } }

		// ---- the host's calls ----
		public static void AddLevel (string name, Action build) { levels[name] = new KeyValuePair<int, Action>(levels.Count, build); }
		public static void LoadLevel (string name) { Load(name, false); }
		public static void Click (string style) { GUI.click = style; }
		public static void Key (KeyCode key) { Input.key_down = key; }
		public static void Touch (float x, float y) { Input.touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended }); }
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<string> Drawn () { return new List<string>(GUI.drawn); }
		/// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab (GameObject go) {
			go.prefab = true;
			scene.Remove(go);
			if (built != null) built.Remove(go);
			foreach (Transform t in go.transform.children) Prefab(t.gameObject);
			return go;
		}
		public static void Reset () {
			scene.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); levels.Clear(); touching.Clear(); output.Clear();
			GUI.drawn.Clear(); GUI.click = null; Input.key_down = KeyCode.None; Input.touches.Clear();
			now = 0; frame = 0; Time.time = 0; quit = false; pending_level = null; built = null;
		}

		/// <summary>One frame: Start, FixedUpdate, physics, Update, invokes and coroutines, animations, OnGUI, destroys, level load.</summary>
		public static void Step (float dt) {
			frame++;
			now += dt;
			Time.deltaTime = dt;
			Time.time = (float)now;
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken && !b.started && b.enabled && go.activeInHierarchy && !b.destroyed) {
						b.started = true;
						Call(b, "Start", null);
					}
				}
			// FixedUpdate runs once per Step with the frame's dt; Unity runs it on a fixed 0.02 s
			// timestep, zero or more times per frame.
			CallAll("FixedUpdate");
			StepPhysics(dt);
			CallAll("Update");
			foreach (Routine r in invokes.ToArray())
				if (!r.owner) invokes.Remove(r);
				else if (r.wake <= now + 1e-6) {
					invokes.Remove(r);
					Call(r.owner, r.method, null);
				}
			foreach (Routine r in routines.ToArray())
				if (!r.owner) routines.Remove(r);
				else if (frame > r.after_frame && r.wake <= now + 1e-6 && (r.operation == null || r.operation.isDone) && !Resume(r))
					routines.Remove(r);
			foreach (GameObject go in scene.ToArray()) {
				Animation a = go.animation;
				if (a != null && a.enabled && go.activeInHierarchy) a.Advance(dt);
			}
			GUI.drawn.Clear();
			// OnGUI is called once per frame; Unity calls it several times per frame, for layout
			// and for each event.
			CallAll("OnGUI");
			GUI.click = null;
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= now + 1e-6) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			if (pending_level != null && frame > pending_frame) {
				string level = pending_level;
				pending_level = null;
				Load(level, true);
				pending_operation.isDone = true;
			}
			Input.key_down = KeyCode.None;
			Input.touches.Clear();
		}

		// ---- used by the engine's types ----
		public static void Log (string line) {
			output.Add(line);
			if (printed != null) printed(line);
		}
		internal static List<GameObject> Scene () { return scene; }
		internal static List<Collider> Colliders () {
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in scene) {
				Collider c = go.collider;
				if (c != null && c.enabled && go.activeInHierarchy) found.Add(c);
			}
			return found;
		}
		internal static void Register (GameObject go) {
			scene.Add(go);
			if (built != null) built.Add(go);
			else go.awoken = true;
		}
		/// <summary>Awake (once) and OnEnable for an object that has become active, and for its children with all.</summary>
		internal static void Wake (GameObject go, bool children = true) {
			if (built != null || go.prefab || !go.activeInHierarchy) return;
			go.awoken = true;
			foreach (Component c in go.components.ToArray()) Wake(c);
			if (children)
				foreach (Transform t in go.transform.children.ToArray()) Wake(t.gameObject);
		}
		internal static void Wake (Component c) {
			if (!(c is MonoBehaviour)) {
				c.awoken = true;
				return;
			}
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake", null);
			}
			if (c.gameObject.activeInHierarchy) Call(c, "OnEnable", null);
		}
		internal static void Send (GameObject go, string method, object value, SendMessageOptions options) {
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (Method(c.GetType(), method) != null) {
					received = true;
					Call(c, method, value);
				}
			if (!received && options == SendMessageOptions.RequireReceiver) Log("Error: SendMessage " + method + " has no receiver!");
		}
		internal static void Invoke (MonoBehaviour owner, string method, float delay) {
			invokes.Add(new Routine { owner = owner, method = method, wake = now + delay });
		}
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Resume(r)) routines.Add(r);
			return new Coroutine();
		}
		internal static void Destroy (Object obj, float delay) {
			if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, now + delay));
		}
		internal static AsyncOperation LoadLevelAsync (string name) {
			pending_level = name;
			pending_frame = frame;
			pending_operation = new AsyncOperation();
			return pending_operation;
		}

		/// <summary>Copies a prefab's whole tree; references inside the tree point at the copies.</summary>
		internal static GameObject Copy (GameObject original) {
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<GameObject> made = new List<GameObject>();
			GameObject root = CopyTree(original, null, map, made);
			root.name = original.name + "(Clone)";
			foreach (GameObject go in made)
				foreach (Component c in go.components)
					for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(c, Remap(f.GetValue(c), map));
			foreach (GameObject go in made) Register(go);
			foreach (GameObject go in made) Wake(go, false);
			return root;
		}

		// ---- inside ----
		static GameObject CopyTree (GameObject original, Transform parent, Dictionary<object, object> map, List<GameObject> made) {
			GameObject go = new GameObject(true) { name = original.name, tag = original.tag };
			go.activeSelf = original.activeSelf;
			map[original] = go;
			made.Add(go);
			foreach (Component c in original.components) {
				Component copy = c.Copy();
				copy.gameObject = go;
				copy.awoken = copy.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			go.transform = (Transform)map[original.transform];
			if (parent != null) go.transform.Attach(parent);
			foreach (Transform t in original.transform.children) CopyTree(t.gameObject, go.transform, map, made);
			return go;
		}
		static object Remap (object value, Dictionary<object, object> map) {
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
			IList list = value as IList;
			if (list == null) return value;
			Array array = value as Array;
			IList copy = array != null ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++) {
				object item = list[i] is Object && map.TryGetValue(list[i], out mapped) ? mapped : list[i];
				if (array != null) copy[i] = item;
				else copy.Add(item);
			}
			return copy;
		}
		static void Load (string name, bool notify) {
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			built = new List<GameObject>();
			levels[name].Value();
			List<GameObject> made = built;
			built = null;
			foreach (GameObject go in made) Wake(go, false);
			if (notify)
				foreach (GameObject go in scene.ToArray()) Send(go, "OnLevelWasLoaded", levels[name].Key, SendMessageOptions.DontRequireReceiver);
		}
		static void DestroyNow (Object obj) {
			if (!obj) return;
			Component component = obj as Component;
			if (component != null) {
				if (component is MonoBehaviour && component.awoken) Call(component, "OnDestroy", null);
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
			foreach (Component c in go.components)
				if (c is MonoBehaviour && c.awoken) Call(c, "OnDestroy", null);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			go.transform.parent = null;
			scene.Remove(go);
		}
		static void CallAll (string method) {
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components.ToArray()) {
					Behaviour b = c as Behaviour;
					if (b is MonoBehaviour && b.started && b.enabled && go.activeInHierarchy && !b.destroyed) Call(b, method, null);
				}
		}
		static MethodInfo Method (Type type, string name) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && typeof(MonoBehaviour).IsAssignableFrom(t) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) found = m;
			methods[key] = found;
			return found;
		}
		/// <summary>An exception thrown by a script is printed and the frame goes on.</summary>
		static void Call (Component c, string name, object value) {
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Log("Exception: " + e.InnerException.ToString().Split('\n')[0] + " " + e.InnerException.StackTrace.Split('\n')[0].Trim());
			}
		}
		static bool Resume (Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				Log("Exception: " + e);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = now + (wait != null ? wait.seconds : 0);
			r.after_frame = frame;
			r.operation = r.body.Current as AsyncOperation;
			return true;
		}
		static Transform Root (Transform t) { return t.parent == null ? t : Root(t.parent); }
		/// <summary>Moves bodies by their velocity, then sends OnTriggerEnter to both sides of each new trigger contact.</summary>
		static void StepPhysics (float dt) {
			// Bodies move only by their velocity, with no gravity and no collision response, so
			// solid colliders pass through each other; Unity applies gravity by default and pushes
			// solid bodies apart.
			foreach (GameObject go in scene.ToArray()) {
				Rigidbody body = go.rigidbody;
				if (body == null || !go.activeInHierarchy) continue;
				go.transform.position += body.velocity * dt;
				go.transform.Rotate(body.angularVelocity * (float)(dt * 180 / Math.PI));
			}
			List<Collider> colliders = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now_touching = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// A pair is checked whenever one side is a trigger, even if neither has a
					// Rigidbody, whereas Unity needs a Rigidbody on one of them.
					if (!a.isTrigger && !b.isTrigger || Root(a.transform) == Root(b.transform)) continue;
					Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
					// Boxes are axis-aligned and ignore rotation, unlike Unity's box colliders,
					// which turn with their object.
					if (Math.Abs(d.x) * 2 > s.x || Math.Abs(d.y) * 2 > s.y || Math.Abs(d.z) * 2 > s.z) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now_touching.Add(pair);
					if (touching.Contains(pair)) continue;
					// Only OnTriggerEnter is ever sent; the OnTriggerStay and OnTriggerExit that
					// Unity sends never happen here.
					if (a) Send(a.gameObject, "OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					if (b) Send(b.gameObject, "OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
			touching = now_touching;
		}
	}
}

// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string object_name = "";
		internal bool destroyed;
		public virtual string name { get { return object_name; } set { object_name = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) {
			bool a_null = !a, b_null = !b;
			return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy (Object obj, float delay) { Engine.Destroy(obj, delay); }
		public static void DontDestroyOnLoad (Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}
		/// <summary>
		/// Only a GameObject can be copied here; passing a component throws InvalidCastException,
		/// while Unity clones any Object.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}
		/// <summary>
		/// Only components are collected, so asking for GameObject finds nothing, unlike Unity.
		/// </summary>
		public static Object[] FindSceneObjectsOfType (Type type) {
			List<Component> found = new List<Component>();
			foreach (GameObject go in Engine.Scene())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept, prefab, awoken;
		public bool activeSelf { get; internal set; }

		public GameObject (string name, params Type[] components) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.Register(this);
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject (bool bare) { }

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Deactivating only clears the flag; Unity also calls OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (value) Engine.Wake(this);
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (awoken && activeInHierarchy) Engine.Wake(c);
			return c;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent (Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent (string type) {
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}

		public void SendMessage (string method) { Engine.Send(this, method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, object value) { Engine.Send(this, method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, SendMessageOptions options) { Engine.Send(this, method, null, options); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Matches the whole name only; Unity also reads a name with slashes as a path.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.Scene()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject go in Engine.Scene()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag(tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag (string t) { return gameObject.tag == t; }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public void SendMessage (string method) { gameObject.SendMessage(method); }
		public void SendMessage (string method, object value) { gameObject.SendMessage(method, value); }
		public void SendMessage (string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }
		/// <summary>A shallow copy for Instantiate; each kind clears what must not be shared.</summary>
		internal virtual Component Copy () { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field: changing it calls nothing, whereas Unity calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string method, float delay) { Engine.Invoke(this, method, delay); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print (object message) { Debug.Log(message); }
	}

	/// <summary>Position and angles; a child follows its parent's position and adds its angles to the parent's.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// The parent's rotation does not turn the child's offset here, unlike Unity.
		/// </summary>
		public Vector3 position {
			get { return parent_transform == null ? localPosition : parent_transform.position + localPosition; }
			set { localPosition = parent_transform == null ? value : value - parent_transform.position; }
		}
		public Vector3 eulerAngles {
			get { return parent_transform == null ? localEulerAngles : parent_transform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent_transform == null ? value : value - parent_transform.eulerAngles; }
		}
		public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } }
		public Transform parent {
			get { return parent_transform; }
			set {
				Vector3 p = position, e = eulerAngles;
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null) value.children.Add(this);
				position = p;
				eulerAngles = e;
			}
		}
		public Vector3 forward {
			get {
				Vector3 e = eulerAngles * (float)(Math.PI / 180);
				return new Vector3((float)(Math.Sin(e.y) * Math.Cos(e.x)), (float)-Math.Sin(e.x), (float)(Math.Cos(e.y) * Math.Cos(e.x)));
			}
		}
		/// <summary>
		/// Searches direct children by exact name; Unity's Find also takes slash-separated paths.
		/// </summary>
		public Transform Find (string child) {
			foreach (Transform t in children) if (t.gameObject.name == child) return t;
			return null;
		}
		/// <summary>
		/// Adds the angles per axis and wraps each into 0 to 360; Unity composes the rotation in
		/// local space, which differs when several axes turn.
		/// </summary>
		public void Rotate (Vector3 angles) {
			Vector3 e = localEulerAngles + angles;
			localEulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
		}
		internal void Attach (Transform parent) {
			parent_transform = parent;
			parent.children.Add(this);
		}
		internal override Component Copy () {
			Transform t = (Transform)base.Copy();
			t.children = new List<Transform>();
			t.parent_transform = null;
			return t;
		}
	}
}

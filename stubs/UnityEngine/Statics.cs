// Stand-in for Unity's static services: time, input, screen, IMGUI, prefs, application, physics queries, logging and attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static KeyCode key_down;
		internal static List<Touch> touches = new List<Touch>();
		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && key == key_down; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen {
		/// <summary>
		/// Fixed sizes; Unity reports the real screen.
		/// </summary>
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	/// <summary>Records what is drawn, so the host can print the screen; a queued click makes one button return true.</summary>
	public static class GUI {
		public static Matrix4x4 matrix;
		public static Color color = Color.white;
		internal static List<string> drawn = new List<string>();
		internal static string click;

		public static bool Button (Rect position, string text, GUIStyle style) {
			Texture2D bg = style.normal.background;
			drawn.Add("button " + style.name + (bg ? " [" + bg.name + "]" : ""));
			if (click == null || click != style.name) return false;
			click = null;
			return true;
		}
		public static void Label (Rect position, string text, GUIStyle style) {
			drawn.Add("label " + style.name + " \"" + text + "\"");
		}
		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add("texture " + (image ? image.name : "(none)") + (color.a < 1 ? string.Format(" alpha {0:0.00}", color.a) : ""));
		}
	}

	/// <summary>Kept in memory and saved to PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values () {
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) {
					string[] pair = line.Split('\t');
					if (pair.Length == 2) values[pair[0]] = pair[1];
				}
			return values;
		}
		static void Save () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
		public static bool HasKey (string key) { return Values().ContainsKey(key); }
		public static string GetString (string key) { string v; return Values().TryGetValue(key, out v) ? v : ""; }
		/// <summary>
		/// Parses the stored text, so a value set with SetString can be read as an int; Unity keeps
		/// the types apart and returns 0.
		/// </summary>
		public static int GetInt (string key) { int v; return int.TryParse(GetString(key), out v) ? v : 0; }
		/// <summary>
		/// Writes the file on every set; Unity keeps changes in memory until Save or quit.
		/// </summary>
		public static void SetString (string key, string value) { Values()[key] = value; Save(); }
		public static void SetInt (string key, int value) { SetString(key, value.ToString()); }
		public static void DeleteAll () {
			values = new Dictionary<string, string>();
			File.Delete(file);
		}
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine { }

	public static class Application {
		/// <summary>
		/// Only logs the address; nothing is opened.
		/// </summary>
		public static void OpenURL (string url) { Engine.Log("OpenURL " + url); }
		public static void Quit () {
			Engine.Log("Application.Quit");
			Engine.quit = true;
		}
		public static AsyncOperation LoadLevelAsync (string name) { return Engine.LoadLevelAsync(name); }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	/// <summary>Queries over the collider boxes. Trigger boxes and boxes that hold the ray's origin are not hit.</summary>
	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.Colliders()) {
				// Unity's Raycast hits triggers by default; this stub skips them.
				if (c.isTrigger) continue;
				// Boxes are axis-aligned and ignore the collider's rotation, unlike Unity's box
				// colliders.
				Vector3 min = c.transform.position - c.size / 2, max = c.transform.position + c.size / 2;
				float near = 0, far = distance;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++) {
					inside &= o[i] > lo[i] && o[i] < hi[i];
					if (Math.Abs(d[i]) < 1e-6f) {
						if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Engine.Colliders()) {
				Vector3 p = c.transform.position, h = c.size / 2;
				Vector3 nearest = new Vector3(Math.Clamp(position.x, p.x - h.x, p.x + h.x), Math.Clamp(position.y, p.y - h.y, p.y + h.y), Math.Clamp(position.z, p.z - h.z, p.z + h.z));
				if ((nearest - position).magnitude <= radius) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public static class Debug {
		public static void Log (object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError (object message) { Engine.Log("Error: " + message); }
	}

	/// <summary>An editor feature: draws nothing here.</summary>
	public static class Gizmos {
		public static Color color;
		public static void DrawRay (Vector3 from, Vector3 direction) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class HideInInspector : Attribute { }
	/// <summary>
	/// Stores nothing, so AddComponent never adds the required type as Unity does.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }
}

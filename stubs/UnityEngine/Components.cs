// Stand-in for Unity's built-in components and assets: cameras, animation, sound, bodies, colliders, lights, textures and GUI styles.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.Scene()) {
					Camera c = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class AnimationState {
		public float speed = 1, time, length;
		internal bool playing;
	}

	/// <summary>Named clips with the lengths the host gives; playing a clip only runs its clock.</summary>
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void AddClip (string clip, float length) { states[clip] = new AnimationState { length = length }; }
		public AnimationState this[string clip] { get { AnimationState s; states.TryGetValue(clip, out s); return s; } }
		public bool Play (string clip) {
			if (!states.ContainsKey(clip)) return false;
			foreach (AnimationState s in states.Values) s.playing = false;
			states[clip].playing = true;
			return true;
		}
		public void CrossFade (string clip) { Play(clip); }
		public void CrossFade (string clip, float fadeLength) { Play(clip); }
		public void CrossFadeQueued (string clip) { Play(clip); }
		public bool IsPlaying (string clip) { return states.ContainsKey(clip) && states[clip].playing; }
		internal void Advance (float dt) {
			foreach (AnimationState s in states.Values) {
				if (!s.playing) continue;
				s.time += dt * s.speed;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) {
					s.playing = false;
					s.time = 0;
				}
			}
		}
		internal override Component Copy () {
			Animation a = (Animation)base.Copy();
			a.states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) a.AddClip(s.Key, s.Value.length);
			return a;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { Engine.Log("Sound " + (clip ? clip.name : "(no clip)")); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Engine.Log("Sound " + (clip ? clip.name : "(no clip)") + " at " + position); }
	}

	public static class Resources {
		/// <summary>An AudioClip for a file of that name in the Resources folder beside the game, else null.</summary>
		public static Object Load (string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0) return null;
			return new AudioClip { name = path };
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public void AddForce (Vector3 force) { velocity += force / mass; }
		public void AddTorque (Vector3 torque) { angularVelocity += torque / mass; }
		/// <summary>Pushes away from the point, less with distance; upwards lowers the point so the push also lifts.</summary>
		public void AddExplosionForce (float force, Vector3 position, float radius, float upwards) {
			Vector3 from = position - Vector3.up * upwards;
			float distance = (transform.position - position).magnitude;
			if (distance > radius) return;
			velocity += (transform.position - from).normalized * force * (1 - distance / radius) / mass;
		}
	}

	/// <summary>An axis-aligned box of the given size round its object's position.</summary>
	public class Collider : Behaviour {
		public Vector3 size = Vector3.one;
		public bool isTrigger;
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUITexture : Behaviour {
		/// <summary>The button's rectangle in screen pixels.</summary>
		public Rect pixelInset;
		public bool HitTest (Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUISkin : Object { }

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
	}
}

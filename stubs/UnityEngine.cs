// Stand-in for the Unity engine (no rendering, no physics): the members that the scripts and the
// example call, and Player, a frame loop in place of Unity's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { public class Text { } }

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float sqrMagnitude => x * x + y * y + z * z;
	}

	public static class Mathf {
		/// <summary>
		/// System.Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which returns
		/// a value without that check.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Abs(float value) => Math.Abs(value);
	}

	public static class Input {
		public static Dictionary<string, float> axes = new();
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	public static class Time {
		/// <summary>
		/// deltaTime stays 0.02 whatever timeScale is, unlike Unity, where deltaTime is scaled by
		/// timeScale.
		/// </summary>
		public static float deltaTime = 0.02f, timeScale = 1;
	}

	public static class Application {
		public static string loadedLevelName;
	}

	public class Object {
		// Its children go with it, as they are no longer active in a hierarchy.
		public static void DestroyObject(GameObject obj) => Player.objects.Remove(obj);
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public List<Component> components = new();
		public Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Player.objects.Add(this); }
		public bool activeInHierarchy => activeSelf && Player.objects.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Player.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public void SendMessage(string method, object value = null) {
			// A message that no component answers throws here, unlike Unity, which by default logs
			// an error instead.
			if (components.ToArray().Count(c => c.Call(method, value)) == 0) throw new MissingMethodException(name, method);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		internal bool Call(string method, object value = null) {
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
			return m != null;
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition, localEulerAngles, localScale;
		public Transform root => parent == null ? this : parent.root;
		public void Rotate(float x, float y, float z) => localEulerAngles = new Vector3(localEulerAngles.x + x, localEulerAngles.y + y, localEulerAngles.z + z);
		public void DetachChildren() { foreach (var g in Player.objects) if (g.transform.parent == this) g.transform.parent = null; }
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass, velocity;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider {
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string method, float time) => Player.Later(time, this, () => Call(method));
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Player.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, this, () => StartCoroutine(routine));
		}
	}

	// The player: FixedUpdate every 0.02 s of scaled time, then Update; timers in scaled time.
	public static class Player {
		public static List<GameObject> objects = new();
		static List<(double due, Component owner, Action act)> timers = new();
		static double time, fixedTime;

		public static void Later(float delay, Component owner, Action act) => timers.Add((time + delay, owner, act));

		public static void Load(string level) { objects.Clear(); Application.loadedLevelName = level; }

		// Awake and Start run once, at the first frame the behaviour is active.
		static void All(string method, bool start = false) {
			foreach (var b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
				if (b.gameObject.activeInHierarchy && b.started != start) {
					// Unity runs Awake when an active object is loaded, before its first frame,
					// and not together with Start as here.
					if (start) { b.started = true; b.Call("Awake"); }
					b.Call(method);
				}
		}

		public static void Frame() {
			All("Start", true);
			float scaled = 0.02f * Time.timeScale;
			for (fixedTime += scaled; fixedTime >= 0.02f; fixedTime -= 0.02f) All("FixedUpdate");
			All("Update");
			time += scaled;
			foreach (var t in timers.Where(t => t.due <= time + 1e-4).ToArray()) {
				timers.Remove(t);
				if (t.owner.gameObject.activeInHierarchy) t.act();
			}
		}

		public static void Frames(int count) { while (count-- > 0) Frame(); }
	}
}

// A plain stand-in for the Unity engine: only what the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 ClampMagnitude(Vector3 v, float max) => v.magnitude > max ? v * (max / v.magnitude) : v;
		public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	// System.Numerics does the maths: its yaw, pitch, roll order is Unity's z, x, y
	public struct Quaternion
	{
		const float Rad = (float)(Math.PI / 180);
		public static readonly Quaternion identity = new Quaternion { q = N.Quaternion.Identity };
		N.Quaternion q;

		public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z)), angle * Rad) };
		public static Quaternion Euler(Vector3 e) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(e.y * Rad, e.x * Rad, e.z * Rad) };
		public static Quaternion Inverse(Quaternion a) => new Quaternion { q = N.Quaternion.Inverse(a.q) };
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator *(Quaternion a, Vector3 v)
		{
			var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}

		public Vector3 eulerAngles => new Vector3(Deg(Math.Asin(Mathf.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))), Deg(Math.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))), Deg(Math.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

		internal static float Deg(double radians) => (float)((radians / Rad + 360) % 360);
	}

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float MoveTowards(float from, float to, float step) => Math.Abs(to - from) <= step ? to : from + Math.Sign(to - from) * step;
	}

	public enum Space { World }

	public class GameObject
	{
		public static List<GameObject> all = new();
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> parts = new();

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public ConstantForce constantForce => GetComponent<ConstantForce>();
		/// <summary>
		/// Only flips the flag here; Unity would also send OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			parts.Add(c);
			return c;
		}

		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Inactive objects, this one included, are searched here too, unlike Unity's default,
		/// which skips them.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponent<T>() ?? all.Where(g => g.transform.parent == transform).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public static GameObject Find(string name) => all.Find(g => g.activeInHierarchy && g.name == name);
		/// <summary>
		/// An undefined tag gives null here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.activeInHierarchy && g.tag == tag);
		public static implicit operator bool(GameObject g) => g != null;
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 InverseTransformDirection(Vector3 v) => Quaternion.Inverse(rotation) * v;
		public void Rotate(Vector3 eulers, Space space) => rotation = Quaternion.Euler(eulers) * rotation;
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		public void LookAt(Vector3 target)
		{
			var d = target - position;
			rotation = Quaternion.Euler(new Vector3(-Quaternion.Deg(Math.Asin(d.y / d.magnitude)), Quaternion.Deg(Math.Atan2(d.x, d.z)), 0));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// Mass is ignored here, and Frame adds no gravity, whereas a Unity Rigidbody has gravity
		/// on by default.
		/// </summary>
		public void AddRelativeForce(float x, float y, float z) => velocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime;
	}

	public class ConstantForce : Component
	{
		public Vector3 relativeForce;
	}

	// A sphere around the object's position
	public class Collider : Component
	{
		public float radius;
		public bool isTrigger;
		internal HashSet<Collider> touching = new();
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Unity calls its messages by name, private ones too
		internal void Send(string message, params object[] args)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity, deltaTime stays fixed at 0.02 and Frame never reads timeScale, so a zero
		/// timeScale halts neither time nor motion.
		/// </summary>
		public static float time, deltaTime = 0.02f, timeScale = 1;
	}

	public static class Screen
	{
		public static bool lockCursor;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Set by the start for one frame
	public static class Input
	{
		public static HashSet<string> buttons = new();
		public static Dictionary<string, float> axes = new();

		/// <summary>
		/// An unknown button or axis gives false or 0 here, where Unity throws for names not set up
		/// in its input manager.
		/// </summary>
		public static bool GetButtonDown(string name) => buttons.Contains("press " + name);
		public static bool GetButtonUp(string name) => buttons.Contains("release " + name);
		public static float GetAxisRaw(string name) => axes.GetValueOrDefault(name);
	}

	public static class Application
	{
		public static string[] levelNames;
		public static Action[] levels;
		public static int loadedLevel, next = -1;
		public static bool quit;

		public static string loadedLevelName => levelNames[loadedLevel];
		public static void LoadLevel(int index) => next = index;
		public static void LoadLevel(string name) => next = Array.IndexOf(levelNames, name);
		public static void Quit() => quit = true;

		// A level loaded in one frame replaces the old one before the next
		public static void Frame()
		{
			if (next >= 0)
			{
				loadedLevel = next;
				next = -1;
				GameObject.all.Clear();
				levels[loadedLevel]();
			}
			// Awake is never sent here, unlike Unity.
			var scripts = GameObject.all.SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList();
			foreach (var s in scripts)
				if (s.gameObject.activeInHierarchy && !s.started)
				{
					s.started = true;
					s.Send("Start");
				}
			var live = GameObject.all.Where(g => g.activeInHierarchy).ToList();
			foreach (var g in live)
				if (g.rigidbody != null)
				{
					if (g.constantForce != null)
						g.rigidbody.velocity += g.transform.rotation * g.constantForce.relativeForce * Time.deltaTime;
					g.transform.position += g.rigidbody.velocity * Time.deltaTime;
				}
			// Both sides of a new overlap hear of it
			var cs = live.SelectMany(g => g.parts.OfType<Collider>()).ToList();
			// Unlike Unity, overlap messages here need no Rigidbody on either side.
			foreach (var a in cs)
				foreach (var b in cs)
					if (a == b || (a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						a.touching.Remove(b);
					else if (a.touching.Add(b))
						foreach (var s in a.gameObject.parts.OfType<MonoBehaviour>().ToList())
							if (a.isTrigger || b.isTrigger)
								s.Send("OnTriggerEnter", b);
							else
								s.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
			foreach (var m in new[] { "Update", "LateUpdate" })
				foreach (var s in scripts)
					if (s.gameObject.activeInHierarchy)
						s.Send(m);
			Time.time += Time.deltaTime;
			Input.buttons.Clear();
			Input.axes.Clear();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

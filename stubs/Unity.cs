// Stand-in for Unity and TNet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		/// <summary>
		/// Destroy acts at once, unlike Unity, which delays destruction until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object o) => o?.destroyed = true;
		public static implicit operator bool(Object o) => o is { destroyed: false };
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object {
		public static List<GameObject> all = new();
		public Transform transform = new();
		internal bool started;
		List<Component> components = new();
		public GameObject() => all.Add(this);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		Component AddComponent(Type type) {
			foreach (var r in type.GetCustomAttributes<RequireComponent>()) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		/// <summary>
		/// A message no component handles is silently dropped, unlike Unity's default, which logs
		/// an error.
		/// </summary>
		public void SendMessage(string name) {
			foreach (var c in components)
				c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
		}
	}

	public class RequireComponent(Type type) : Attribute { public Type type = type; }
	public class Transform { public Vector3 position, localScale; }
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { public void StartCoroutine(IEnumerator routine) => Time.Step(routine); }
	public class Texture { }
	public class GUITexture : Behaviour { public Texture texture; }
	public class WaitForSeconds(float seconds) { internal float until = Time.time + seconds; }

	public static class Time {
		public static float time, deltaTime = 0.02f;
		static List<IEnumerator> routines = new();
		internal static void Step(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
		public static void Run(int frames) {
			for (; frames > 0; frames--) {
				time += deltaTime;
				var objects = GameObject.all.FindAll(g => g);
				foreach (var g in objects) if (!g.started) { g.started = true; g.SendMessage("Start"); }
				foreach (var g in objects) g.SendMessage("Update");
				foreach (var r in routines.ToArray())
					if (!(r.Current is WaitForSeconds w && w.until > time)) { routines.Remove(r); Step(r); }
				foreach (var g in objects) g.SendMessage("LateUpdate");
			}
		}
	}

	public class NavMeshAgent : Behaviour {
		public bool hasPath, stopped;
		public Vector3 destination, velocity;
		public void SetDestination(Vector3 target) { destination = target; hasPath = true; }
		public void Stop() => stopped = true;
		public void Resume() => stopped = false;
		/// <summary>
		/// Moves straight at a fixed 3.5 units per second, with no navmesh pathing or acceleration
		/// as Unity's agent has.
		/// </summary>
		void Update() {
			velocity = default;
			if (!hasPath || stopped) return;
			Vector3 p = transform.position;
			float x = destination.x - p.x, z = destination.z - p.z, way = MathF.Sqrt(x * x + z * z), step = 3.5f * Time.deltaTime;
			if (way <= step) { transform.position = destination; hasPath = false; return; }
			velocity = new(x / way * 3.5f, 0, z / way * 3.5f);
			transform.position = new(p.x + x / way * step, p.y, p.z + z / way * step);
		}
	}

	public class Camera {
		public static Camera main;
		public int pixelWidth = Screen.width, pixelHeight = Screen.height;
		/// <summary>
		/// A fixed 100 pixels per unit around screen centre, ignoring camera position, unlike
		/// Unity's real projection.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) => new(pixelWidth / 2 + p.x * 100, pixelHeight / 2 + p.z * 100, 10 - p.y);
	}
	public static class Screen { public static int width = 800, height = 600; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
	public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }
	public record struct Vector2(float x, float y);
	public record struct Vector3(float x, float y, float z) { public float sqrMagnitude => x * x + y * y + z * z; }
}

namespace TNet { public class RFC : System.Attribute { } }
public static class TNManager { public static bool isHosting = true; }

// Stand-in for the Unity engine (no rendering): the members that the scripts call, and a frame loop on game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed && (!(o is Component c) || c.gameObject);

		/// <summary>
		/// Casts to GameObject, so passing a Component throws InvalidCastException here, while
		/// Unity's DestroyImmediate also destroys components.
		/// </summary>
		public static void DestroyImmediate(Object o)
		{
			GameObject g = (GameObject)o;
			g.transform.parent?.children.Remove(g.transform);
			g.destroyed = true;
			Engine.objects.Remove(g);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(routine);
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parent = parent?.transform;
			transform.parent?.children.Add(transform);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public static GameObject Find(string path)
		{
			string[] p = path.Split('/', 2);
			foreach (GameObject g in Engine.objects)
			{
				Transform t = g.name != p[0] ? null : p.Length == 1 ? g.transform : g.transform.Find(p[1]);
				if (t) return t.gameObject;
			}
			return null;
		}

		public void SendMessage(string method, object arg)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				// GetMethod finds only public methods, while Unity's SendMessage also reaches
				// private ones.
				var m = c.GetType().GetMethod(method);
				if (m == null) continue;
				received = true;
				object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator routine) Engine.StartCoroutine(routine);
			}
			// Throws when nothing receives the message, while Unity's SendMessage with its default
			// options logs an error instead.
			if (!received) throw new MissingMethodException(method + " has no receiver");
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent;
		public List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Only adds up parent positions; Unity also applies the parents' rotation and scale.
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string n in path.Split('/')) if (!(t = t.children.Find(c => c.gameObject.name == n))) return null;
			return t;
		}

		public Transform FindChild(string path) => Find(path);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => $"({x}, {y})";
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Mesh
	{
		public Vector2[] uv = new Vector2[4];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string name, string value) => fields[name] = value;
	}

	// Posts at once, so the request is done when the constructor returns.
	public class WWW
	{
		public bool isDone = true;
		public string error;
		public string text;

		public WWW(string url, WWWForm form)
		{
			try
			{
				using var client = new HttpClient();
				var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) };
				text = client.Send(request).EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode released;
		public static bool GetKeyUp(KeyCode key) => key == released;
	}

	public static class Application
	{
		public static bool hasQuit;
		/// <summary>
		/// Only sets hasQuit, for the command loop and the tests to read; Unity's Quit ends the
		/// player.
		/// </summary>
		public static void Quit() => hasQuit = true;
	}

	// The loop: Awake, then frames of deltaTime game seconds (FixedUpdate, Update, due coroutines).
	public static class Engine
	{
		public const float deltaTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<(IEnumerator, int)> routines = new List<(IEnumerator, int)>();
		static int frame;

		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			routines.Clear();
		}

		public static void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((routine, frame + (routine.Current is WaitForSeconds w ? (int)Math.Round(w.seconds / deltaTime) : 1)));
		}

		public static void Awake() => Each("Awake");

		public static void Frame(KeyCode released = KeyCode.None)
		{
			Input.released = released;
			frame++;
			Each("FixedUpdate");
			Each("Update");
			Input.released = KeyCode.None;
			foreach (var r in routines.ToArray())
			{
				if (r.Item2 > frame) continue;
				routines.Remove(r);
				StartCoroutine(r.Item1);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Frame();
		}

		static void Each(string method)
		{
			// Finds only public parameterless methods, while Unity also calls private Awake,
			// Update and FixedUpdate.
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c) c.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(c, null);
		}
	}
}

// Stand-in for the Unity engine, the host of these scripts: not Unity itself, only the members that
// src/ calls, and the engine's frame loop (Host) that the example drives in place of the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float t) => new (a.x * t, a.y * t, a.z * t);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
	}

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color red => new (1, 0, 0, 1);
	}

	public static class Time { public static float deltaTime; }

	public static class Debug { public static void Log (object m) => Console.WriteLine (m); }

	public static class Random
	{
		// Like the engine's integer overload, max is never returned.
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	}

	public static class Application { public static void Quit () => Host.quit = true; }

	public class WaitForSeconds (float s) { public float s = s; }

	public class GameObject
	{
		public string tag;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> comps = new ();

		public GameObject (Transform parent = null, string tag = "Untagged")
		{
			this.tag = tag;
			transform = AddComponent<Transform> ();
			transform.parent = parent;
			parent?.children.Add (transform);
			Host.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			comps.Add (c);
			return c;
		}

		public T GetComponent<T> () => comps.OfType<T> ().FirstOrDefault ();
		public T GetComponentInChildren<T> () => GetComponentsInChildren<T> ().FirstOrDefault ();
		// Own components first, then the active children's, depth first.
		public T[] GetComponentsInChildren<T> () => comps.OfType<T> ().Concat (transform.children
			.Where (t => t.gameObject.activeSelf).SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		public static GameObject FindGameObjectWithTag (string tag) => Host.objects.Find (o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T[] GetComponentsInChildren<T> () => gameObject.GetComponentsInChildren<T> ();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, started;

		// Finds the method by name, private ones too, and runs it to its first yield at once.
		public void StartCoroutine (string name) => Host.Next ((IEnumerator) GetType ().GetMethod (name, Host.all).Invoke (this, null));
	}

	public class Transform : Component
	{
		public Transform parent;
		internal List<Transform> children = new ();
		/// <summary>
		/// forward is a plain field in this stub, stored unnormalized and tied to no rotation,
		/// whereas Unity derives it from the rotation and returns a unit vector.
		/// </summary>
		public Vector3 localPosition, forward = new (0, 0, 1);
		public Vector3 position {
			get => (parent?.position ?? default) + localPosition;
			set => localPosition = value - (parent?.position ?? default);
		}
		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];
	}

	// A unit box around its object's position.
	public class BoxCollider : Behaviour { }

	public class Material
	{
		public Dictionary<string, Color> colors = new ();
		public void SetColor (string name, Color value) => colors [name] = value;
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial = new ();
		Material own;
		// The first read gives this renderer its own copy.
		public Material material => own ??= new Material { colors = new (sharedMaterial.colors) };
	}

	public struct RaycastHit { public Transform transform; }

	public static class Physics
	{
		// Only the nearest enabled collider of an active object along the ray is reported.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = default;
			float best = float.MaxValue;
			foreach (var c in Host.Live<BoxCollider> ().Where (c => c.enabled)) {
				var p = origin - c.transform.position;
				float[] o = { p.x, p.y, p.z }, d = { direction.x, direction.y, direction.z };
				float near = 0, far = best;
				for (int i = 0; i < 3; i++) {
					float a = (-0.5f - o [i]) / d [i], b = (0.5f - o [i]) / d [i];
					near = Math.Max (near, Math.Min (a, b));
					far = Math.Min (far, Math.Max (a, b));
				}
				if (near <= far) {
					best = near;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}
	}

	// The engine's part: the build settings, the current scene's objects and the frame loop.
	public static class Host
	{
		public static Dictionary<string, Action> scenes = new ();
		public static List<GameObject> objects = new ();
		public static bool quit;
		internal const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static Dictionary<IEnumerator, float> coroutines = new ();
		static float time;

		public static void Load (string name)
		{
			if (!scenes.TryGetValue (name, out var layout)) {
				Console.Error.WriteLine ("Scene '" + name + "' is not in the build settings");
				return;
			}
			objects.Clear ();
			coroutines.Clear ();
			layout ();
		}

		/// <summary>
		/// Awake runs at the first Step after the object appears. Unity calls it as soon as the
		/// component is added to an active object.
		/// </summary>
		public static void Step (float dt)
		{
			Time.deltaTime = dt;
			time += dt;
			var live = Live<MonoBehaviour> ().ToList ();
			foreach (var b in live.Where (b => !b.awoke)) {
				b.awoke = true;
				Call (b, "Awake");
			}
			foreach (var b in live.Where (b => b.enabled && !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in live.Where (b => b.enabled))
				Call (b, "Update");
			foreach (var c in coroutines.Keys.ToArray ())
				if (coroutines.TryGetValue (c, out var due) && time >= due)
					Next (c);
		}

		internal static void Next (IEnumerator c)
		{
			if (c.MoveNext ())
				coroutines [c] = time + ((c.Current as WaitForSeconds)?.s ?? 0);
			else
				coroutines.Remove (c);
		}

		// The components of type T on the scene's active objects.
		internal static IEnumerable<T> Live<T> () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.comps.OfType<T> ());

		static void Call (MonoBehaviour b, string name) => b.GetType ().GetMethod (name, all)?.Invoke (b, null);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The scene is replaced at once in this stub, while Unity completes LoadScene on the next
	/// frame.
	/// </summary>
	public static class SceneManager { public static void LoadScene (string name) => Host.Load (name); }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public float fillAmount; }
	public class Button : Behaviour { }
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action listeners;
		public void AddListener (Action call) => listeners += call;
		public void Invoke () => listeners?.Invoke ();
	}
}

// Stand-in for the Unity engine: only the members the scripts, the example and the tests call.
// No rendering, physics, pathfinding or frame loop; the example plays the engine's part.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		float destroyTime = float.PositiveInfinity;

		internal virtual bool gone { get { return Time.time >= destroyTime; } }

		// The object is gone t seconds of game time from now.
		public static void Destroy(Object obj, float t)
		{
			obj.destroyTime = System.Math.Min(obj.destroyTime, Time.time + t);
		}

		// As in the engine, a gone object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.gone, bGone = b is null || b.gone;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o && this == o; }

		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		internal override bool gone { get { return base.gone || gameObject.gone; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		// Calls the method of that name, private or public, on every component that has one.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToList())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A missing receiver is skipped silently here, unlike the engine, which by default
				// reports an error when no component has the method.
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a plain value kept for each object, so moving a parent does not move its
		/// children here, unlike the engine.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get; private set; }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		// Moves along the object's own axes.
		public void Translate(float x, float y, float z)
		{
			System.Numerics.Vector3 moved = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(x, y, z), rotation.value);
			position = new Vector3(position.x + moved.X, position.y + moved.Y, position.z + moved.Z);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return System.Numerics.Vector3.Distance(new System.Numerics.Vector3(a.x, a.y, a.z), new System.Numerics.Vector3(b.x, b.y, b.z));
		}

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		internal System.Numerics.Quaternion value;

		public static Quaternion identity { get { return new Quaternion { value = System.Numerics.Quaternion.Identity }; } }

		// Degrees; turns about z, then x, then y, as the engine does.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = System.MathF.PI / 180;
			return new Quaternion { value = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class Collider : Component { }

	public class AudioSource : Component { }
}

namespace UnityEngine.AI {

	// Keeps its destination and speed; no path is walked.
	public class NavMeshAgent : Component {
		public Vector3 destination;
		public float speed = 3.5f;

		/// <summary>
		/// This always reports success, whereas the engine returns false when the destination
		/// cannot be requested.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>
		/// This only logs the name; unlike the engine, no scene is loaded and the current objects
		/// stay.
		/// </summary>
		public static void LoadScene(string sceneName) { Debug.Log("Scene loaded: " + sceneName); }
	}
}

namespace UnityEngine.UI {

	public class Text { }
}

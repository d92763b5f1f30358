// A stand-in for the Unity engine, not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// The copy keeps the original's name, unlike Unity, which appends "(Clone)".
		/// </summary>
		public static GameObject Instantiate (GameObject original)
		{
			var copy = (GameObject) original.MemberwiseClone ();
			copy.components = original.components.Select (c => (Component) c.MemberwiseClone ()).ToList ();
			copy.components.ForEach (c => c.gameObject = copy);
			GameObject.all.Add (copy);
			return copy;
		}

		public static T[] FindObjectsOfType<T> () =>
			GameObject.all.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		/// <summary>
		/// Position ignores parent here, so a child does not follow its parent as it would in
		/// Unity.
		/// </summary>
		public Vector3 position, eulerAngles;
		public Transform parent;

		public void Rotate (Vector3 angles) =>
			eulerAngles = new Vector3 (eulerAngles.x + angles.x, eulerAngles.y + angles.y, eulerAngles.z + angles.z);
	}

	public class Rigidbody : Component {}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (routine);
		internal void Call (string method) =>
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, null);
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new ();
		internal List<Component> components = new ();
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform => GetComponent<Transform> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			all.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike Unity.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public static GameObject FindGameObjectWithTag (string tag) => all.FirstOrDefault (o => o.activeSelf && o.tag == tag);
	}

	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = MathF.Sqrt (dx * dx + dy * dy + dz * dz), k = maxDistanceDelta / distance;
			return distance <= maxDistanceDelta ? target : new Vector3 (current.x + dx * k, current.y + dy * k, current.z + dz * k);
		}
	}

	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored here, unlike Unity, which adds the required component as well.
		/// </summary>
		public RequireComponent (Type type) {}
	}

	public class WaitForSeconds {
		internal double due;
		public WaitForSeconds (float seconds) => due = Engine.now + seconds;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new ();
		public static int GetInt (string key) => values.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => values[key] = value;
	}

	public static class Engine {
		internal static double now;
		static List<IEnumerator> waiting = new ();
		static HashSet<MonoBehaviour> started = new ();

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ())
				waiting.Add (routine);
		}

		public static void RunFrame (float step)
		{
			now += step;
			Time.deltaTime = step;
			foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (started.Add (behaviour))
					behaviour.Call ("Start");
				behaviour.Call ("Update");
			}
			// Yielding anything other than a WaitForSeconds throws here, while Unity also accepts
			// null.
			var due = waiting.Where (r => ((WaitForSeconds) r.Current).due <= now + 1e-6).ToList ();
			waiting.RemoveAll (due.Contains);
			due.ForEach (Resume);
		}

		public static void Reset ()
		{
			GameObject.all.Clear ();
			waiting.Clear ();
		}
	}
}

// A stand-in for the Unity engine, not the engine: only the members that the game's scripts and
// its example call. Nothing is drawn: the host reads the objects itself. AudioSource writes the
// clip's name to the console in place of a sound, and coroutines wait on a clock that the host
// moves with MonoBehaviour.Advance.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public class GameObject {
		public string name;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (components.Find(required.type.IsInstanceOfType) == null) AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		/// The object itself first, then its children, depth first.
		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				found ??= child.gameObject.GetComponentInChildren<T>();
			return found;
		}
	}

	public class MonoBehaviour : Component {
		static float clock;
		static List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

		/// Runs the routine at once up to its first yield.
		public void StartCoroutine(IEnumerator routine) => Step(routine);

		static void Step(IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		/// The host's part: moves the clock on, resumes the routines then due and says whether any still wait.
		public static bool Advance(float seconds) {
			clock += seconds;
			foreach (var due in waiting.FindAll(w => w.due <= clock)) {
				waiting.Remove(due);
				Step(due.routine);
			}
			return waiting.Count > 0;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public record WaitForSeconds(float seconds);

	public class RequireComponent(Type type) : Attribute {
		public Type type = type;
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 one => new Vector3(1, 1, 1);
	}

	public static class Random {
		public static float value => System.Random.Shared.NextSingle();
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => Debug.Log(clip.name);
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

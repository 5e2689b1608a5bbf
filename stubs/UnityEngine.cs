// Stand-in for the Unity engine: objects, clock, scenes, PlayerPrefs in a file, logging.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 { public float x, y, z; }

	public class Transform { public Vector3 localPosition; }

	public class GameObject {
		public static List<GameObject> all = new();
		public string name;
		public bool kept;
		public Transform transform = new();

		public GameObject(string name) { this.name = name; all.Add(this); }

		public static GameObject Find(string name) => all.Find(g => g.name == name);

		/// <summary>
		/// Calls Awake and Start at once and returns nothing, whereas Unity returns the component
		/// and calls Start later, before its first Update.
		/// </summary>
		public void AddComponent<T>() where T : MonoBehaviour, new() {
			T c = new T { gameObject = this };
			c.Call("Awake");
			c.Call("Start");
		}
	}

	public class MonoBehaviour {
		public GameObject gameObject;

		protected static void DontDestroyOnLoad(GameObject target) => target.kept = true;

		protected void Invoke(string methodName, float time) => Time.At(time, () => Call(methodName));

		internal void Call(string methodName) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public static class Time {
		public static float time;
		public static List<(float at, Action work)> due = new();

		public static void At(float delay, Action work) => due.Add((time + delay, work));

		public static void Advance(float seconds) {
			float end = time + seconds;
			while (due.Count > 0 && due.Min(d => d.at) <= end) {
				var next = due.OrderBy(d => d.at).First();
				due.Remove(next);
				time = next.at;
				next.work();
			}
			time = end;
		}
	}

	public static class Application {
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

		public static void OpenURL(string url) => Debug.Log("Open URL " + url);
	}

	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() => !File.Exists(path) ? new()
			: File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

		public static bool HasKey(string key) => Read().ContainsKey(key);

		public static int GetInt(string key) => Read().GetValueOrDefault(key);

		public static void SetInt(string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static Action<string> sceneLoaded;

		/// <summary>
		/// Finishes within this call, whereas Unity completes a LoadScene in the next frame.
		/// </summary>
		public static void LoadScene(string name) {
			GameObject.all.RemoveAll(g => !g.kept);
			Debug.Log("Loaded scene " + name);
			sceneLoaded(name);
		}
	}
}

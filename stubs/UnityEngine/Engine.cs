// Stand-in for the Unity engine's player loop and its static services (Application, Time, Input,
// Screen, PlayerPrefs, Debug), with only the members that the project's scripts call. Not Unity
// itself: Engine is the hosting program's side, through which it hands over the scene builders,
// loads scene 0 and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		// Builds the objects of each scene, by build index.
		public static Action[] scenes;
		// The loaded scene's root objects.
		public static List<Transform> roots = new List<Transform>();
		// Set when a frame moved an object, started a script or loads a scene.
		public static bool moved;
		internal static int pendingLevel = -1;

		public static void Load(int level) {
			roots.Clear();
			pendingLevel = -1;
			Application.loadedLevel = level;
			scenes[level]();
			foreach (MonoBehaviour script in Scripts()) Call(script, "Awake");
			moved = true;
		}

		// Start once before a script's first Update, then Update and LateUpdate; a level asked for
		// during the frame is loaded at its end.
		public static void Frame() {
			Time.time += 1f / 60;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = moved = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in scripts) Call(script, "Update");
			foreach (MonoBehaviour script in scripts) Call(script, "LateUpdate");
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		public static IEnumerable<Transform> Tree(Transform root) {
			return new[] { root }.Concat(root.children.ToList().SelectMany(Tree));
		}

		static List<MonoBehaviour> Scripts() {
			return roots.ToList().SelectMany(r => r.gameObject.GetComponentsInChildren<MonoBehaviour>()).ToList();
		}

		// Calls a script's method by name; what it throws is logged and the frame goes on.
		public static void Call(MonoBehaviour script, string methodName, object value = null) {
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}

	public static class Application {
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "TaskList");

		public static int loadedLevel { get; internal set; }

		// Settable so that tests can keep their files elsewhere.
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(dataPath).FullName; }
			set { dataPath = value; }
		}

		// Takes effect at the end of the frame; the last call in a frame wins.
		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// The hosting program sets the frame's touches; the mouse follows the first touch, as on a phone.
	public static class Input {
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition { get { return touchCount > 0 ? new Vector3(touches[0].position.x, touches[0].position.y, 0) : new Vector3(0, 0, 0); } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Began;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Ended;
		}
	}

	public static class Screen {
		public static int width = 640;
		public static int height = 1136;
	}

	// Kept as key and value lines in a file of persistentDataPath, so they last from run to run.
	public static class PlayerPrefs {
		static string path { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Read() {
			if (!File.Exists(path)) return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt(string key) {
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static void DeleteAll() {
			File.Delete(path);
		}
	}

	// Logs to standard error, so that a host's standard output keeps its own screen.
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}
}

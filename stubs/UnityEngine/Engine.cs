// Stand-in for the engine: the scene registry and the loop, with the host's hooks, and the small
// engine classes (Time, Screen, Application, Debug, QualitySettings).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static string pending;
		internal static int generation;

		public static string scene { get; private set; }

		// For the host: a scene is the code that builds its objects.
		public static void AddScene(string name, Action build) => scenes[name] = build;

		// For the host: drops the current scene and builds the named one.
		public static void Load(string name) {
			generation++;
			objects = new List<GameObject>();
			behaviours = new List<MonoBehaviour>();
			doomed.Clear();
			scene = name;
			scenes[name]();
		}

		// For the host: one step of 0.02 s. Start for each behaviour not yet started (and for those
		// that the Starts create), then FixedUpdate, Update, the animations, OnGUI, the destroys and
		// a pending scene load.
		public static void Step() {
			Input.BeginStep();
			for (List<MonoBehaviour> fresh; (fresh = behaviours.Where(b => !b.started && b.gameObject.InScene).ToList()).Count > 0; ) {
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					Call(b, "Start");
				}
			}
			CallAll("FixedUpdate");
			CallAll("Update");
			foreach (Animation a in objects.Where(o => o.InScene).SelectMany(o => o.components.OfType<Animation>()).ToList()) {
				a.Advance(0.02f);
			}
			GUI.BeginPass();
			CallAll("OnGUI");
			GUI.EndPass();
			foreach (GameObject go in doomed) {
				go.Remove();
			}
			doomed.Clear();
			if (pending != null) {
				string next = pending;
				pending = null;
				Load(next);
			}
			Time.time += 0.02f;
			Input.EndStep();
		}

		static void CallAll(string method) {
			foreach (MonoBehaviour b in behaviours.Where(b => b.started && b.gameObject.InScene).ToList()) {
				Call(b, method);
			}
		}

		// Found by name, private or not; an exception is logged and the loop goes on, as the engine does.
		static void Call(MonoBehaviour b, string method) {
			if (!methods.TryGetValue((b.GetType(), method), out MethodInfo m)) {
				m = methods[(b.GetType(), method)] = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			}
			try {
				m?.Invoke(b, null);
			} catch (TargetInvocationException e) {
				MonoBehaviour.print(e.InnerException);
			}
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int width => 800;
		public static int height => 600;
	}

	public static class Application {
		// The scene is replaced at the end of the step.
		public static void LoadLevel(string name) => Engine.pending = name;

		// There is no browser here: the address is reported.
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
	}

	public static class Debug {
		// There is nothing to draw on.
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings {
		public static QualityLevel currentLevel = QualityLevel.Simple;
	}
}

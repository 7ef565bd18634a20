// A stand-in for the Unity engine's player loop: loads levels through the host's builder and runs a
// frame of the loaded level's objects, calling their messages by name as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		// The host's builder: makes level n's objects.
		public static Action<int> builder;
		internal static List<IEnumerator> routines = new List<IEnumerator>();

		// The loaded level's objects go and the builder makes those of the new one.
		public static void Load(int level) {
			objects.Clear();
			routines.Clear();
			Application.loadedLevel = level;
			builder(level);
		}

		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours) if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in behaviours) if (!b.started) { b.started = true; Send(b, "Start"); }
			Physics();
			foreach (MonoBehaviour b in behaviours) Send(b, "Update");
			// Newest first: an older routine resumes after the newer ones, and one may end or start another.
			for (int i = routines.Count - 1; i >= 0; i--) {
				WaitForSeconds wait = routines[i].Current as WaitForSeconds;
				if (wait != null && (wait.seconds -= Time.deltaTime) > 0) continue;
				if (!routines[i].MoveNext()) routines.RemoveAt(i);
			}
			// A click is an event of its own: OnGUI takes it in one pass, then draws in another.
			if (Input.mouseButtonDown) OnGUI(behaviours);
			Input.mouseButtonDown = false;
			OnGUI(behaviours);
			Input.keysDown.Clear();
			if (Application.pendingLevel >= 0) {
				int level = Application.pendingLevel;
				Application.pendingLevel = -1;
				Load(level);
			}
		}

		static void OnGUI(List<MonoBehaviour> behaviours) {
			GUI.Begin();
			foreach (MonoBehaviour b in behaviours) Send(b, "OnGUI");
		}

		// No gravity and no drag: force / mass speeds a body up, and its collider's position entering
		// a trigger box calls OnTriggerEnter on the trigger's object.
		static void Physics() {
			List<GameObject> level = objects.ToList();
			foreach (GameObject o in level) {
				Rigidbody body = o.rigidbody;
				if (body == null) continue;
				body.velocity += body.force / body.mass * Time.deltaTime;
				body.force = Vector3.zero;
				o.transform.position += body.velocity * Time.deltaTime;
				Collider collider = o.GetComponent<Collider>();
				if (collider == null) continue;
				foreach (GameObject t in level) {
					Collider box = t.GetComponent<Collider>();
					if (box == null || !box.isTrigger) continue;
					if (!box.Holds(o.transform.position)) collider.inside.Remove(box);
					else if (!collider.inside.Contains(box)) {
						collider.inside.Add(box);
						t.SendMessage("OnTriggerEnter", collider);
					}
				}
			}
		}

		// Calls the named method, private ones included, with the argument where it takes one.
		internal static void Send(Component target, string method, object argument = null) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
		}
	}
}

// Stand-in for the Unity engine, which can't run here: the host's frame loop and the engine's
// static state, doing the work that Unity's player does for the game's scripts. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The scene and its frame loop, in the host's hands: Frame runs one frame, Clear empties the
	/// scene between runs, and every effect on the scene is written to log when the host sets it.
	/// </summary>
	public static class Engine {
		public static TextWriter log;
		public static float time;
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();

		internal class Routine {
			public IEnumerator steps;
			public float resumeAt;
		}

		public static void Clear () {
			objects.Clear ();
			routines.Clear ();
			destroys.Clear ();
			time = 0;
			Time.timeScale = 1;
		}

		/// <summary>
		/// One frame: game time grows by seconds times Time.timeScale; then Start once and Update on
		/// every enabled script of an active object, the coroutines whose wait is over, and the
		/// Destroys that are due.
		/// </summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts ()) {
				if (!script.started) {
					script.started = true;
					Call (script, "Start");
				}
			}
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.started) {
					Call (script, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (routine.resumeAt <= time) {
					Step (routine);
				}
			}
			foreach (KeyValuePair<Object, float> destroy in destroys.ToArray ()) {
				if (destroy.Value <= time) {
					destroys.Remove (destroy);
					CarryOut (destroy.Key);
				}
			}
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ()) {
				if (go.activeInHierarchy) {
					foreach (Component component in go.components) {
						MonoBehaviour script = component as MonoBehaviour;
						if (script != null && script.enabled) {
							scripts.Add (script);
						}
					}
				}
			}
			return scripts;
		}

		// A method of the script's own class, of any access, with no arguments.
		internal static MethodInfo Find (Component script, string name) {
			return script.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}

		static void Call (MonoBehaviour script, string name) {
			MethodInfo method = Find (script, name);
			if (method != null) {
				method.Invoke (script, null);
			}
		}

		// Runs a coroutine up to its next yield; a WaitForSeconds resumes it that much game time later.
		internal static void Step (Routine routine) {
			if (routine.steps.MoveNext ()) {
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
				if (!routines.Contains (routine)) {
					routines.Add (routine);
				}
			} else {
				routines.Remove (routine);
			}
		}

		internal static void Destroy (Object obj, float t) {
			destroys.Add (new KeyValuePair<Object, float> (obj, time + t));
		}

		static void CarryOut (Object obj) {
			GameObject go = obj as GameObject;
			if (go != null) {
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove (go.transform);
				}
				Remove (go.transform);
				Log (go, "Destroy");
			} else {
				Component component = (Component)obj;
				component.gameObject.components.Remove (component);
				Log (component.gameObject, "Destroy " + component.GetType ().Name);
			}
		}

		static void Remove (Transform t) {
			objects.Remove (t.gameObject);
			foreach (Transform child in t.children) {
				Remove (child);
			}
		}

		internal static void Log (GameObject go, string what) {
			if (log != null) {
				log.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0,6:0.00}  {1}: {2}", time, go.name, what));
			}
		}
	}

	public static class Application {
		public static int loadedLevel;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}

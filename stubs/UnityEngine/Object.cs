// Stand-in for the Unity engine, which can't run here: Object, Component, Behaviour and
// MonoBehaviour with the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// The clone here is an empty object that copies no components or children, unlike
			// Unity, which copies the original.
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Log (clone, "Instantiate at " + position);
			return clone;
		}

		public static void Destroy (Object obj) {
			Engine.Destroy (obj, 0);
		}

		public static void Destroy (Object obj, float t) {
			Engine.Destroy (obj, t);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				Engine.Log (gameObject, GetType ().Name + ".enabled " + value);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (string methodName) {
			MethodInfo method = Engine.Find (this, methodName);
			if (method == null || !typeof (IEnumerator).IsAssignableFrom (method.ReturnType)) {
				Console.Error.WriteLine ("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			Engine.Step (new Engine.Routine { steps = (IEnumerator)method.Invoke (this, null) });
		}
	}
}

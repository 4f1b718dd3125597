// Stand-in for the Unity engine, which can't run here: GameObject and Transform with the members
// that the game's scripts call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Log (this, "SetActive " + value);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Engine.Log (this, "AddComponent " + typeof (T).Name);
			return component;
		}

		/// <summary>
		/// Calls the method on each script of this object, then of each parent; with no receiver,
		/// Unity's error.
		/// </summary>
		public void SendMessageUpwards (string methodName) {
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) {
				foreach (Component component in t.gameObject.components.ToArray ()) {
					MethodInfo method = component is MonoBehaviour ? Engine.Find (component, methodName) : null;
					if (method != null) {
						received = true;
						Engine.Log (t.gameObject, component.GetType ().Name + "." + methodName);
						method.Invoke (component, null);
					}
				}
			}
			if (!received) {
				Console.Error.WriteLine ("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Any tag is accepted here and an unknown one gives null, unlike Unity, which throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			foreach (GameObject go in Engine.objects) {
				if (go.tag == tag && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Position is a plain field here, so a child does not move with its parent, unlike Unity,
		/// where a child's world position follows its parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				Engine.Log (gameObject, "parent " + (value == null ? "null" : value.gameObject.name));
			}
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}
	}
}

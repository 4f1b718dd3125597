// Stand-in for the Unity engine, which can't run here: the components and values that the game's
// scripts use, keeping what they are told so that it can be seen. Not Unity's code.
using System.Collections.Generic;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public string state { get; private set; }

		public void SetBool (string name, bool value) {
			bools[name] = value;
			Engine.Log (gameObject, "Animator.SetBool " + name + " " + value);
		}

		public bool GetBool (string name) {
			bool value;
			bools.TryGetValue (name, out value);
			return value;
		}

		/// <summary>
		/// Play only records the state name here, unlike Unity's Animator, which switches to that
		/// state and runs it.
		/// </summary>
		public void Play (string stateName) {
			state = stateName;
			Engine.Log (gameObject, "Animator.Play " + stateName);
		}
	}

	public class Animation : Behaviour {
		public string clip { get; private set; }

		public void CrossFade (string animation) {
			clip = animation;
			Engine.Log (gameObject, "Animation.CrossFade " + animation);
		}
	}

	public class AudioSource : Behaviour {
		public List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) {
			played.Add (clip);
			Engine.Log (gameObject, "PlayOneShot " + clip.name);
		}
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
	}

	public class Rigidbody : Component {
	}

	public class MeshCollider : Component {
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1 }; }
		}

		/// <summary>
		/// The rotation that turns the z axis to forward, keeping the y axis up.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) {
			// A zero forward vector normalizes to NaN here and gives a NaN rotation, unlike Unity,
			// which returns identity for it.
			Numerics.Vector3 f = Numerics.Vector3.Normalize (new Numerics.Vector3 (forward.x, forward.y, forward.z));
			Numerics.Vector3 r = Numerics.Vector3.Normalize (Numerics.Vector3.Cross (Numerics.Vector3.UnitY, f));
			Numerics.Vector3 u = Numerics.Vector3.Cross (f, r);
			Numerics.Quaternion q = Numerics.Quaternion.CreateFromRotationMatrix (new Numerics.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
			return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
	}

	public class Text : Behaviour {
	}
}

using UnityEngine;

/// <summary>
/// Sits on mainCamera2 and takes lvlStart's camera messages: each points the camera at one of its
/// targets, and every frame the camera turns to the current one.
/// </summary>
public class CameraController : MonoBehaviour {
	public Transform target;
	public Transform hero;
	public Transform dead;
	public Transform helicopter;
	Transform current;

	void SetTar () {
		current = target;
	}

	void SetTar2 () {
		current = hero;
	}

	void Dead () {
		current = dead;
	}

	void HeliCopter () {
		current = helicopter;
	}

	void Update () {
		if (current != null) {
			transform.LookAt (current.position);
		}
	}
}

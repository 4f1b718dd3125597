using UnityEngine;

// Sits on the camera tagged MainCamera; LevelFailed2 calls Dia_Failed at the end of the failure.
public class GameDialogs : MonoBehaviour {
	public GameObject failDialog;

	public void Dia_Failed () {
		failDialog.SetActive (true);
	}
}

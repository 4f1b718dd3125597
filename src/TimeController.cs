using UnityEngine;

/// <summary>
/// Counts the level's time down. Btn_Play enables it, so the count starts with play. At 0 it stays
/// at 0 and marks the level over, which lvlStart.Update reads on the timed level.
/// </summary>
public class TimeController : MonoBehaviour {
	public float levelTime;
	public static float timeToCompleteLevel;

	void Start () {
		timeToCompleteLevel = levelTime;
	}

	void Update () {
		timeToCompleteLevel -= Time.deltaTime;
		if (timeToCompleteLevel <= 0) {
			timeToCompleteLevel = 0;
			HeroController.islevelcomplete = true;
		}
	}
}

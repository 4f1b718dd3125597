using UnityEngine;

// A minimap marker; lvlStart turns it on for the level's objective.
public class MapMarker : MonoBehaviour {
	public bool isActive;
}

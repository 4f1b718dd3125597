using UnityEngine;

// lvlStart resets destinationcount on every level load.
public class CarController : MonoBehaviour {
	public static int destinationcount;
}

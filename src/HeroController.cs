using UnityEngine;

// lvlStart resets these on every level load; islevelcomplete is set by TimeController when the
// level's time runs out.
public class HeroController : MonoBehaviour {
	public static int carcount;
	public static bool islevelcomplete;
	public static bool isBomb;
}

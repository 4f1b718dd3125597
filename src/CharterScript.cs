using UnityEngine;

// lvlStart only switches this script on and off; its own work is not part of this code.
public class CharterScript : MonoBehaviour {
}

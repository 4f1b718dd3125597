/*
 * Runs a scripted intro for whichever scene is loaded, then switches that scene into play. Start
 * resets shared static flags, hides the HUD pieces, and picks one timed coroutine by the scene's
 * build index. Each of those coroutines drives animators, sounds, particles and camera messages on
 * fixed delays, and activates MD after its last wait. Btn_Play then enables the spawner, timer,
 * map and controls for that scene. In scene 4, Update watches the timer through static flags that
 * Btn_Play arms, and when its check passes it plays LevelFailed2, which ends by opening the
 * failure dialog and setting the time scale to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Public fields are serialized and set per scene, and most scenes use only some of them, so an
/// unset field fails only when the branch or coroutine that reads it runs. Several steps reach
/// children by index (enemyFake, map, enemy1, enemy3, newposition2), so reordering those children
/// in the hierarchy changes which object is touched.
/// </summary>
public class lvlStart : MonoBehaviour {
	public GameObject hero;
	public GameObject buttons;
	/// <summary>
	/// Btn_Play shows this object in every scene, and in scene 6 it also activates its child 0.
	/// </summary>
	public GameObject joyssticks;
	/// <summary>
	/// Btn_Play hides this object, and each intro coroutine activates it again after its final
	/// wait.
	/// </summary>
	public GameObject MD;

	/// <summary>
	/// Start hides this object, and Btn_Play shows it again only in scenes 4 and 6.
	/// </summary>
	public GameObject timebg;
	/// <summary>
	/// Start hides this object, and Btn_Play shows it in every scene except 6, where it stays
	/// hidden.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// Holds the failed state, which is set on the scene objects themselves rather than on this
	/// field.
	/// </summary>
	public GameObject paused;
	public GameObject lifebg;
	/// <summary>
	/// Start hides the pause control, Btn_Play shows it, and both failure coroutines hide it again.
	/// </summary>
	public GameObject pause;
	/// <summary>
	/// Only child 0 and its descendants are touched. Btn_Play enables five
	/// Image/MapCanvasController components under it, and the failure coroutines disable the same
	/// five.
	/// </summary>
	public GameObject map;
	/// <summary>
	/// Receives SendMessageUpwards calls named SetTar, SetTar2, Dead and HeliCopter. The strings
	/// must match method names on a component of this object or one of its ancestors, because Unity
	/// looks them up by name at runtime.
	/// </summary>
	public GameObject mainCamera2;
	public GameObject maincamera;

	/// <summary>
	/// Parent of a group whose children are addressed by index (0, 1, 2, 3, 4, 5, 7 and 8).
	/// Whatever sits at each index receives the Animator or AudioSource changes meant for that
	/// slot.
	/// </summary>
	public GameObject enemyFake;
	public GameObject gunParticlesPos;
	/// <summary>
	/// The particle prefab that every gunfire burst instantiates. Each copy is given a 0.5 second
	/// lifetime with Destroy.
	/// </summary>
	public GameObject gunparticles;
	public GameObject gunParticlesPos2;
	public GameObject gunparticles2;
	public GameObject gunParticlesPos3;
	public GameObject gunparticles3;
	public GameObject blastparticlespos;
	/// <summary>
	/// Spawned at enemy1 in lvlstart4 and at newposition in LevelFailed2.
	/// </summary>
	public GameObject blastparticles;
	/// <summary>
	/// Serves as a spawn point in lvlstart1. In LevelFailed2 it gets a Rigidbody and its
	/// AudioSource is switched off.
	/// </summary>
	public GameObject newposition;
	/// <summary>
	/// LevelFailed2 detaches this object from its parent, turns its sound on and cross-fades its
	/// legacy Animation to "death".
	/// </summary>
	public GameObject newposition2;
	public GameObject fixpos;
	GameObject clone;
	GameObject clone2;
	GameObject clone3;
	GameObject blastclone;
	/// <summary>
	/// The enemy and citizen slots play different roles in each scene's coroutine, so the same
	/// field can be an attacker in one scene and a victim in another.
	/// </summary>
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject citizen;

	public GameObject gunman;
	public AudioClip hitsound;
	public AudioClip punchsound;
	public Material[] newtexs;
	public GameObject carcontrols;
	public GameObject carcamera;
	public Text lvlfailmessage;
	/// <summary>
	/// The static fields here keep their values across scene loads, so Start clears them each time
	/// a scene begins.
	/// </summary>
	private static bool particlesstart =  false;
	// Use this for initialization
	void Start () {
		// Counters on other classes are static too, and they would carry over from the previous
		// attempt if they were not zeroed here.
		HeroController.carcount = 0;
		CarController.destinationcount = 0;

		// Start hides these HUD pieces until Btn_Play turns them back on.
		timebg.SetActive (false);
		target.SetActive (false);		 
		lifebg.SetActive (false);
		pause.SetActive (false);
		particlesstart = false;
		// With istimecomplete false, Update's scene-4 check cannot pass until Btn_Play sets it
		// again.
		istimecomplete = false;
		HeroController.islevelcomplete = false;
		HeroController.isBomb = false;
		// Dispatches on the build index, so at most one branch matches. The coroutine names do not
		// follow index order: scene 5 runs lvlstart9 and scene 9 runs lvlstart1. Scenes outside 3
		// to 12 get no intro. StartCoroutine with a string resolves the method by name, so
		// renaming a coroutine silently breaks its scene.
		if (Application.loadedLevel == 3) {
			StartCoroutine ("lvlstart001");
		}
		if (Application.loadedLevel == 4) {
			StartCoroutine ("lvlstart002");
		}
		if (Application.loadedLevel == 5) {
			StartCoroutine ("lvlstart9");
		}
		if (Application.loadedLevel == 6) {
			StartCoroutine ("lvlstart004");
		}
		if (Application.loadedLevel == 7) {
			StartCoroutine ("lvlstart005");
		}
		if (Application.loadedLevel == 8) {
			StartCoroutine ("lvlstart8");

		}
		if (Application.loadedLevel == 9) {
			StartCoroutine ("lvlstart1");
		}
	
		if (Application.loadedLevel == 10) {
			StartCoroutine ("lvlstart008");
		}
		if (Application.loadedLevel == 11) {
			StartCoroutine ("lvlstart5");
		}
		if (Application.loadedLevel == 12) {
			StartCoroutine ("lvlstart10");
		}
		
	}
	/// <summary>
	/// Btn_Play sets this to true in scene 4. Update clears it when the failure sequence starts.
	/// </summary>
	public static bool istimecomplete;

	// Update is called once per frame
	void Update () {
		// All four conditions must hold together. For example, once Btn_Play has run in scene 4
		// and TimeController brings timeToCompleteLevel to 0 while HeroController.islevelcomplete
		// is true, the check passes. In every other scene it never passes.
		if (Application.loadedLevel == 4 && istimecomplete == true && TimeController.timeToCompleteLevel <= 0 && HeroController.islevelcomplete == true) {
			// The flag is cleared before the coroutine starts. Otherwise Update would pass the
			// check again on the next frame and launch a second LevelFailed2.
			istimecomplete = false;
			StartCoroutine ("LevelFailed2");

		}

	}

	/// <summary>
	/// Intro for scene 9. Two rounds of gunfire bursts play at fixed spawn points. At 3.2 s
	/// enemyFake children 0 and 1 are set dead and children 4, 5, 7 and 8 are set idle, all with
	/// their sounds off. The camera message and MD follow at 5.2 s (0.5 + 0.2 + 1 + 0.5 + 1 + 2).
	/// </summary>
	IEnumerator lvlstart1(){
		


		yield return new WaitForSeconds (0.5f);

		// Each burst is destroyed after 0.5 s, so bursts from one volley overlap briefly with the
		// next only when the wait between them is shorter than that.
		GameObject gunp1 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;

		Destroy (gunp1, 0.5f);

		GameObject gunp2 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;

		Destroy (gunp2, 0.5f);

		yield return new WaitForSeconds (0.2f);

		GameObject gunp3 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp3, 0.5f);

		GameObject gunp4 = Instantiate (gunparticles, blastparticlespos.transform.position,  blastparticlespos.transform.rotation) as GameObject;

		Destroy (gunp4, 0.5f);

		GameObject gunp5 = Instantiate (gunparticles, newposition.transform.position,  newposition.transform.rotation) as GameObject;

		Destroy (gunp5, 0.5f);

		// Spawns at the transform of gunparticles2 itself.
		GameObject gunp8 = Instantiate (gunparticles, gunparticles2.transform.position,  gunparticles2.transform.rotation) as GameObject;

		Destroy (gunp8, 0.5f);



		yield return new WaitForSeconds (1f);
		GameObject gunp9 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;

		Destroy (gunp9, 0.5f);

		GameObject gunp10 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;

		Destroy (gunp10, 0.5f);

		yield return new WaitForSeconds (0.5f);
		GameObject gunp11 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp11, 0.5f);

		GameObject gunp12 = Instantiate (gunparticles, blastparticlespos.transform.position,  blastparticlespos.transform.rotation) as GameObject;

		Destroy (gunp12, 0.5f);

		GameObject gunp13 = Instantiate (gunparticles, newposition.transform.position,  newposition.transform.rotation) as GameObject;

		Destroy (gunp13, 0.5f);

		GameObject gunp16 = Instantiate (gunparticles, gunparticles2.transform.position,  gunparticles2.transform.rotation) as GameObject;

		Destroy (gunp16, 0.5f);
		yield return new WaitForSeconds (1f);
		// Uses the child indexes of enemyFake. Btn_Play in scene 9 later hides children 3, 4, 5, 7
		// and 8 of the same group.
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().SetBool ("isDead", true);
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isDead", true);
		enemyFake.transform.GetChild (0).GetComponent<AudioSource> ().enabled = false;
		enemyFake.transform.GetChild (1).GetComponent<AudioSource> ().enabled = false;

		enemyFake.transform.GetChild (4).GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemyFake.transform.GetChild (4).GetComponent<Animator> ().SetBool ("isidle", true);
		enemyFake.transform.GetChild (5).GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemyFake.transform.GetChild (5).GetComponent<Animator> ().SetBool ("isidle", true);

		enemyFake.transform.GetChild (7).GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemyFake.transform.GetChild (7).GetComponent<Animator> ().SetBool ("isidle", true);
		enemyFake.transform.GetChild (8).GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemyFake.transform.GetChild (8).GetComponent<Animator> ().SetBool ("isidle", true);
		enemyFake.transform.GetChild (4).GetComponent<AudioSource> ().enabled = false;
		enemyFake.transform.GetChild (5).GetComponent<AudioSource> ().enabled = false;
		enemyFake.transform.GetChild (7).GetComponent<AudioSource> ().enabled = false;
		enemyFake.transform.GetChild (8).GetComponent<AudioSource> ().enabled = false;
		yield return new WaitForSeconds (2f);
		mainCamera2.SendMessageUpwards ("SetTar2");
	MD.SetActive (true);
		
	}

	/// <summary>
	/// Scripted fistfight between enemy1 and enemy2. Both CharterScript components are turned off
	/// before the two face each other. Attack, hit sound and react flags alternate until enemy2 is
	/// set dead at 5.95 s. The camera message, MD and the hiding of enemy3 come at 8.45 s.
	/// </summary>
	IEnumerator lvlstart2(){
		

		yield return new WaitForSeconds (3.2f);
		enemy1.GetComponent<CharterScript> ().enabled = false;
		enemy2.GetComponent<CharterScript> ().enabled = false;
		enemy1.transform.LookAt (enemy2.transform.position);
		enemy2.transform.LookAt (enemy1.transform.position);
		enemy1.GetComponent<Animator> ().SetBool ("isAttack1", true);

		enemy1.GetComponent<Animator> ().SetBool ("isRunning", false);
		yield return new WaitForSeconds (0.5f);
		// The punch clip plays on the attacker and the hit clip plays on the target in the same
		// frame, so each blow sounds from both sides.
		enemy1.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy2.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy2.GetComponent<Animator> ().SetBool ("isReact", true);
		enemy2.GetComponent<Animator> ().SetBool ("isRuning", false);

		yield return new WaitForSeconds (0.5f);
		enemy2.GetComponent<Animator> ().SetBool ("isReact", false);
		enemy2.GetComponent<Animator> ().SetBool ("isPunch", true);

		yield return new WaitForSeconds (0.5f);
		enemy2.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy1.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy1.GetComponent<Animator> ().SetBool ("isReact", true);
		enemy1.GetComponent<Animator> ().SetBool ("isAttack1", false);

		yield return new WaitForSeconds (1f);
		enemy1.GetComponent<Animator> ().SetBool ("isAttack1", true);
		enemy1.GetComponent<Animator> ().SetBool ("isReact", false);

		yield return new WaitForSeconds (0.25f);
		enemy1.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy2.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy2.GetComponent<Animator> ().SetBool ("isPunch", false);
		enemy2.GetComponent<Animator> ().SetBool ("isDead", true);
		enemy1.GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemy1.GetComponent<Animator> ().SetBool ("isidle", true);
		yield return new WaitForSeconds (2.5f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
		enemy3.SetActive (false);
	}

	/// <summary>
	/// Intro for scene 3. enemy3 and enemy4 strike enemy1 and enemy2 three times. On each blow the
	/// attackers' isidle and isAttack1 are flipped together, and the victims' isReact is raised and
	/// then cleared. enemy1 is set dead at 3.5 s and enemy2 at 4.0 s, when "Dead" is sent to the
	/// camera. MD follows at 6.0 s.
	/// </summary>
	IEnumerator lvlstart001(){
		
		yield return new WaitForSeconds (0.1f);
		enemy3.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy4.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy3.GetComponent<Animator> ().SetBool ("isAttack1", true);
		enemy4.GetComponent<Animator> ().SetBool ("isAttack1", true);

		yield return new WaitForSeconds (0.4f);
		enemy3.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy4.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy1.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy2.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy1.GetComponent<Animator> ().SetBool ("isReact", true);
		enemy2.GetComponent<Animator> ().SetBool ("isReact", true);

		enemy1.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy2.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy3.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy4.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy3.GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemy4.GetComponent<Animator> ().SetBool ("isAttack1", false);

		yield return new WaitForSeconds (0.5f);
		// Puts attackers and victims back into the wind-up pose before the next strike. Skipping
		// this reset would leave isReact true, and the next blow would not show a fresh reaction.
		enemy3.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy4.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy3.GetComponent<Animator> ().SetBool ("isAttack1", true);
		enemy4.GetComponent<Animator> ().SetBool ("isAttack1", true);
		enemy1.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy2.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy1.GetComponent<Animator> ().SetBool ("isReact", false);
		enemy2.GetComponent<Animator> ().SetBool ("isReact", false);
		yield return new WaitForSeconds (1f);
		enemy3.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy4.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy1.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy2.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy1.GetComponent<Animator> ().SetBool ("isReact", true);
		enemy2.GetComponent<Animator> ().SetBool ("isReact", true);

		enemy1.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy2.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy3.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy4.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy3.GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemy4.GetComponent<Animator> ().SetBool ("isAttack1", false);
		yield return new WaitForSeconds (0.5f);
		enemy3.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy4.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy3.GetComponent<Animator> ().SetBool ("isAttack1", true);
		enemy4.GetComponent<Animator> ().SetBool ("isAttack1", true);
		enemy1.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy2.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy1.GetComponent<Animator> ().SetBool ("isReact", false);
		enemy2.GetComponent<Animator> ().SetBool ("isReact", false);
		yield return new WaitForSeconds (1f);
		enemy3.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy4.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		enemy1.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy2.GetComponent<Animator> ().SetBool ("isidle", false);
		enemy1.GetComponent<Animator> ().SetBool ("isDead", true);
		yield return new WaitForSeconds (0.5f);
		enemy2.GetComponent<Animator> ().SetBool ("isDead", true);

		enemy1.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy2.GetComponent<AudioSource> ().PlayOneShot (hitsound);
		enemy3.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy4.GetComponent<Animator> ().SetBool ("isidle", true);
		enemy3.GetComponent<Animator> ().SetBool ("isAttack1", false);
		enemy4.GetComponent<Animator> ().SetBool ("isAttack1", false);
		mainCamera2.SendMessageUpwards ("Dead");
		yield return new WaitForSeconds (2f);
		MD.SetActive (true);

		
	}

	/// <summary>
	/// Intro for scene 4, which is only a 3 s pause. Scene 4's timed challenge begins when Btn_Play
	/// arms istimecomplete and enables TimeController.
	/// </summary>
	IEnumerator lvlstart002(){
		yield return new WaitForSeconds (3f);
		MD.SetActive (true);
		
		
	}

		/// <summary>
		/// Intro for scene 6. enemy1 is hidden at 3 s and enemy2 at 3.2 s, when the camera gets
		/// SetTar. enemy3's CharterScript starts at 3.5 s and MD appears at 6.5 s. Btn_Play in
		/// scene 6 then turns on enemy3's MapMarker and its children 0 and 5.
		/// </summary>
		IEnumerator lvlstart004(){
		
		yield return new WaitForSeconds (3f);
		enemy1.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		enemy2.SetActive (false);
		mainCamera2.SendMessageUpwards ("SetTar");
		yield return new WaitForSeconds (0.3f);
		enemy3.GetComponent<CharterScript> ().enabled=true;
		yield return new WaitForSeconds (3f);
		MD.SetActive (true);
	}


	/// <summary>
	/// Gives enemy1 a temporary Rigidbody while tyrerotate4 runs for 2 s. After the HeliCopter
	/// message it removes the Rigidbody 0.25 s later, stops the tyre scripts on children 0 and 4,
	/// spawns a blast at enemy1 and silences it. At 4.26 s it sends SetTar2 and activates MD.
	/// </summary>
	IEnumerator lvlstart4(){
		yield return new WaitForSeconds (0.01f);
		enemy1.GetComponent<tyrerotate4>().enabled = true;
		enemy1.GetComponent<charterscript2> ().enabled = false;

		enemy1.AddComponent<Rigidbody>();
		yield return new WaitForSeconds (2f);

		enemy1.GetComponent<tyrerotate4>().enabled = false;
		mainCamera2.SendMessageUpwards ("HeliCopter");
		yield return new WaitForSeconds (0.25f);
		// Destroy on a component takes effect at the end of the frame, so the Rigidbody still
		// exists during the rest of this frame's step.
		Destroy(enemy1.GetComponent<Rigidbody>());
		enemy1.transform.GetChild (0).GetComponent<tyrerotate2> ().enabled = false;
		enemy1.transform.GetChild (4).GetComponent<tyrerotate> ().enabled = false;
		Instantiate (blastparticles, enemy1.transform.position,  enemy1.transform.rotation);
		enemy1.GetComponent<AudioSource> ().enabled = false;
		yield return new WaitForSeconds(2f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		// Moves collision from enemy1's root to its child 5 by adding a MeshCollider there and
		// removing the root's own.
		enemy1.transform.GetChild (5).gameObject.AddComponent<MeshCollider>();
		Destroy (enemy1.GetComponent<MeshCollider>());
		MD.SetActive (true);
	}

	/// <summary>
	/// Intro for scene 11. enemy1 and enemy2 run for 2 s, then stop and attack enemy3 twice, with
	/// each attacker's child 0 shown during the swing. enemy3 is set dead at 5.101 s, and the two
	/// attackers are hidden at 8.101 s.
	/// </summary>
	IEnumerator lvlstart5(){
		
		// Even a 0.001 s wait yields at least one frame, so the running flags are set after Start
		// has finished.
		yield return new WaitForSeconds (0.001f);
		enemy1.GetComponent<Animator>().SetBool("isRunning", true);
		enemy2.GetComponent<Animator>().SetBool("isRunning", true);
		yield return new WaitForSeconds (2f);
		enemy3.transform.LookAt (enemy1.transform.position);
		enemy1.GetComponent<CharterScript> ().enabled = false;
		enemy2.GetComponent<CharterScript> ().enabled = false;
		enemy1.GetComponent<Animator>().SetBool("isRunning", false);
		enemy2.GetComponent<Animator>().SetBool("isRunning", false);
		enemy1.GetComponent<Animator>().SetBool("isAttack1", true);
		enemy2.GetComponent<Animator>().SetBool("isAttack1",true);
		yield return new WaitForSeconds (0.1f);
		// Child 0 of each attacker is switched on only for the attack window: 0.6 s here, and from
		// 3.101 s until both attackers are hidden in the second swing.
		enemy1.transform.GetChild (0).gameObject.SetActive (true);
		enemy2.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.6f);
		enemy1.transform.GetChild (0).gameObject.SetActive (false);
		enemy2.transform.GetChild (0).gameObject.SetActive (false);
		enemy3.GetComponent<AudioSource>().PlayOneShot(hitsound);
		enemy3.GetComponent<Animator> ().SetBool ("isReact", true);
		enemy1.GetComponent<Animator>().SetBool("isAttack1", false);
		enemy2.GetComponent<Animator>().SetBool("isAttack1",false);
		enemy1.GetComponent<Animator>().SetBool("isidle", true);
		enemy2.GetComponent<Animator>().SetBool("isidle",true);
		yield return new WaitForSeconds (0.3f);
		enemy1.GetComponent<Animator>().SetBool("isidle", false);
		enemy2.GetComponent<Animator>().SetBool("isidle",false);
		enemy1.GetComponent<Animator>().SetBool("isAttack1", true);
		enemy2.GetComponent<Animator>().SetBool("isAttack1",true);
		enemy3.GetComponent<AudioSource>().PlayOneShot(hitsound);
		yield return new WaitForSeconds (0.1f);
		enemy1.transform.GetChild (0).gameObject.SetActive (true);
		enemy2.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		enemy3.GetComponent<AudioSource>().PlayOneShot(hitsound);
		enemy1.GetComponent<Animator>().SetBool("isAttack1", false);
		enemy2.GetComponent<Animator>().SetBool("isAttack1",false);
		enemy1.GetComponent<Animator>().SetBool("isidle", true);
		enemy2.GetComponent<Animator>().SetBool("isidle",true);
		enemy3.GetComponent<Animator> ().SetBool ("isReact", false);
		enemy3.GetComponent<Animator> ().SetBool ("isDead", true);
		yield return new WaitForSeconds (3f);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	
		/// <summary>
		/// Intro for scene 7, built around three gunfire volleys. enemy4 dies after the first
		/// volley. The citizen runs and is killed after the second, and the gunman after the third.
		/// The three enemies then run with CharterScript on, and at 7.1 s MD, SetTar2 and the
		/// hiding of enemyFake follow.
		/// </summary>
		IEnumerator lvlstart005(){


		yield return new WaitForSeconds (0.1f);
		GameObject gunp1 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;
		GameObject gunp2 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;
		GameObject gunp3 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp1, 0.5f);
		Destroy (gunp2, 0.5f);
		Destroy (gunp3, 0.5f);

		yield return new WaitForSeconds (0.5f);
		// enemy4 and citizen use the legacy Animation component, so CrossFade needs clips named
		// "death" and "run" on it. The gunman and the enemies are driven through Animator.Play by
		// state name instead.
		enemy4.GetComponent<Animation> ().CrossFade ("death");
		citizen.GetComponent<Animation> ().CrossFade ("run");
		citizen.GetComponent<CharterScript> ().enabled = true;
		gunman.GetComponent<Animator> ().Play ("run");
		gunman.GetComponent<CharterScript> ().enabled = true;
		yield return new WaitForSeconds (0.5f);
		// Turns the shooters toward the citizen before the second volley. The particle spawn
		// points themselves are not moved by this.
		enemy1.transform.LookAt (citizen.transform.position);
		enemy4.transform.LookAt (citizen.transform.position);
		GameObject gunp4 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;
		GameObject gunp5 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;
		GameObject gunp6 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp4, 0.5f);
		Destroy (gunp5, 0.5f);
		Destroy (gunp6, 0.5f);


		yield return new WaitForSeconds (1f);
		citizen.GetComponent<Animation> ().CrossFade ("death");
		citizen.GetComponent<CharterScript> ().enabled = false;
		yield return new WaitForSeconds (1f);
		enemy1.transform.LookAt (gunman.transform.position);
		enemy2.transform.LookAt (gunman.transform.position);
		enemy3.transform.LookAt (gunman.transform.position);
		GameObject gunp7 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;
		GameObject gunp8 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;
		GameObject gunp9 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp7, 0.5f);
		Destroy (gunp8, 0.5f);
		Destroy (gunp9, 0.5f);

		yield return new WaitForSeconds (1f);
		gunman.GetComponent<Animator> ().Play ("death");
		gunman.GetComponent<CharterScript> ().enabled = false;
		yield return new WaitForSeconds (1f);
		// SetTar points the camera at the running enemies, and SetTar2 is sent 2 s later when MD
		// appears.
		mainCamera2.SendMessageUpwards ("SetTar");
		enemy1.GetComponent<Animator> ().Play ("run");
		enemy2.GetComponent<Animator> ().Play ("run");
		enemy3.GetComponent<Animator> ().Play ("run");
		enemy1.GetComponent<CharterScript> ().enabled = true;
		enemy2.GetComponent<CharterScript> ().enabled = true;
		enemy3.GetComponent<CharterScript> ().enabled = true;
		yield return new WaitForSeconds (2f);
		MD.SetActive (true);
		mainCamera2.SendMessageUpwards ("SetTar2");
		enemyFake.SetActive (false);
	}


	/// <summary>
	/// Sends SetTar2 and activates MD after only 0.1 s.
	/// </summary>
	IEnumerator lvlstart6(){


		yield return new WaitForSeconds (0.1f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);

	}

	/// <summary>
	/// Waits 5 s, then sends SetTar2, activates MD and hides enemy1.
	/// </summary>
	IEnumerator lvlstart7(){


		yield return new WaitForSeconds (5f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
		enemy1.SetActive (false);

	}	
	/// <summary>
	/// Intro for scene 8, with the same steps and the same 5 s delay as lvlstart7.
	/// </summary>
	IEnumerator lvlstart8(){


		yield return new WaitForSeconds (5f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
		enemy1.SetActive (false);
	}

		/// <summary>
		/// Intro for scene 10. At 2.85 s the camera gets SetTar, enemy2 stops, and enemy3, enemy4
		/// and the citizen appear. Their sounds are on from 3.15 s through three volleys at 3.35,
		/// 4.05 and 4.75 s, and go off again at 5.25 s together with SetTar2, MD and the hiding of
		/// enemyFake.
		/// </summary>
		IEnumerator lvlstart008(){


		
		yield return new WaitForSeconds (2.85f);
		mainCamera2.SendMessageUpwards ("SetTar");
		enemy2.GetComponent<CharterScript> ().enabled = false;
		enemy3.SetActive (true);
		enemy4.SetActive (true);
		citizen.SetActive (true);
		yield return new WaitForSeconds (0.3f);

		enemy1.GetComponent<CharterScript> ().enabled = false;

	
		enemy3.GetComponent<AudioSource> ().enabled = true;
		enemy4.GetComponent<AudioSource> ().enabled = true;
		citizen.GetComponent<AudioSource> ().enabled = true;

		yield return new WaitForSeconds (0.2f);
		GameObject gunp1 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;
		GameObject gunp2 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;
		GameObject gunp3 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp1, 0.5f);
		Destroy (gunp2, 0.5f);
		Destroy (gunp3, 0.5f);
		yield return new WaitForSeconds (0.7f);
		GameObject gunp4 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;
		GameObject gunp5 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;
		GameObject gunp6 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp4, 0.5f);
		Destroy (gunp5, 0.5f);
		Destroy (gunp6, 0.5f);
		yield return new WaitForSeconds (0.7f);
		GameObject gunp7 = Instantiate (gunparticles, gunParticlesPos.transform.position,  gunParticlesPos.transform.rotation) as GameObject;
		GameObject gunp8 = Instantiate (gunparticles, gunParticlesPos2.transform.position,  gunParticlesPos2.transform.rotation) as GameObject;
		GameObject gunp9 = Instantiate (gunparticles, gunParticlesPos3.transform.position,  gunParticlesPos3.transform.rotation) as GameObject;

		Destroy (gunp7, 0.5f);
		Destroy (gunp8, 0.5f);
		Destroy (gunp9, 0.5f);
		yield return new WaitForSeconds (0.5f);
		enemy3.GetComponent<AudioSource> ().enabled = false;
		enemy4.GetComponent<AudioSource> ().enabled = false;
		citizen.GetComponent<AudioSource> ().enabled = false;
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
		enemyFake.SetActive (false);
	}

	/// <summary>
	/// Intro for scene 5. enemy2 hits enemy1 twice, at 0.4 s and 1.7 s. enemy1 is then forced
	/// straight into its idle state with Play, and enemy2 runs off and is hidden at 3.8 s. enemy3
	/// moves until 6.8 s, when enemy3 and enemy1 are hidden and MD appears.
	/// </summary>
	IEnumerator lvlstart9(){
		yield return new WaitForSeconds (0.1f);
		enemy2.GetComponent<Animator>().SetBool("isidle", false);
		enemy2.GetComponent<Animator>().SetBool("isAttack1", true);
		yield return new WaitForSeconds (0.3f);

		enemy1.GetComponent<AudioSource>().PlayOneShot(hitsound);
		enemy2.GetComponent<AudioSource>().PlayOneShot(punchsound);
		enemy2.GetComponent<Animator>().SetBool("isidle", true);
		enemy2.GetComponent<Animator>().SetBool("isAttack1", false);
		enemy1.GetComponent<Animator>().SetBool("isReact", true);
		enemy1.GetComponent<Animator>().SetBool("isidle", false);

		yield return new WaitForSeconds (0.5f);
		enemy2.GetComponent<Animator>().SetBool("isidle", false);
		enemy2.GetComponent<Animator>().SetBool("isAttack1", true);
		enemy1.GetComponent<Animator>().SetBool("isReact", false);
		enemy1.GetComponent<Animator>().SetBool("isidle", true);

		yield return new WaitForSeconds (0.8f);
		enemy1.GetComponent<AudioSource>().PlayOneShot(hitsound);
		enemy2.GetComponent<AudioSource>().PlayOneShot(punchsound);
		enemy2.GetComponent<Animator>().SetBool("isidle", true);
		enemy2.GetComponent<Animator>().SetBool("isAttack1", false);
		enemy1.GetComponent<Animator>().SetBool("isReact", true);
		enemy1.GetComponent<Animator>().SetBool("isidle", false);

		yield return new WaitForSeconds (0.5f);
		enemy2.GetComponent<Animator>().SetBool("isidle", false);
		enemy2.GetComponent<Animator>().SetBool("isAttack1", false);
		enemy1.GetComponent<Animator>().SetBool("isReact", false);
		// Play jumps to the idle state directly, so enemy1 does not have to wait for a transition
		// driven by the isReact flag.
		enemy1.GetComponent<Animator>().Play("idle");
		yield return new WaitForSeconds (0.2f);
		enemy2.GetComponent<Animator>().Play("run");
		enemy2.GetComponent<CharterScript>().enabled=true;
		yield return new WaitForSeconds (1.4f);
		enemy2.SetActive (false);
		enemy3.GetComponent<CharterScript>().enabled=true;
		yield return new WaitForSeconds (3f);
		enemy3.SetActive (false);
		enemy1.SetActive (false);
		MD.SetActive (true);
	}


		/// <summary>
		/// Intro for scene 12: after 4 s it sends SetTar2, activates MD and hides enemy1.
		/// </summary>
		IEnumerator lvlstart10(){


		yield return new WaitForSeconds (4f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
		enemy1.SetActive (false);
	}

	/// <summary>
	/// Moves the scene from its intro into play. The scene-specific branches run first, then the
	/// shared HUD, hero, control and map setup. This method does not stop the intro coroutine, so
	/// if it runs before the intro's last wait, MD is hidden here and shown again by that
	/// coroutine. Every scene from 3 to 12 except 6 enables EnemySpawner.
	/// </summary>
	public void Btn_Play(){
		if (Application.loadedLevel == 4) {
			timebg.SetActive (true);
		// Arms Update's scene-4 failure check. Without this, running out of time in scene 4 never
		// starts LevelFailed2.
		istimecomplete = true;
		// In scene 4, enemyFake children 0 and 1 are hidden, and child 2 gets its sound and map
		// marker switched on.
		enemyFake.transform.GetChild (0).gameObject.SetActive (false);
		enemyFake.transform.GetChild (1).gameObject.SetActive (false);
		enemyFake.transform.GetChild (2).gameObject.GetComponent<AudioSource>().enabled=true;
			enemyFake.transform.GetChild (2).gameObject.GetComponent<MapMarker>().isActive = true;
				
		mainCamera2.SendMessageUpwards ("SetTar2");

			GetComponent<EnemySpawner> ().enabled = true;
	   }
			if (Application.loadedLevel == 3) {
			enemyFake.SetActive (false);
			mainCamera2.SendMessageUpwards ("SetTar2");
			GetComponent<EnemySpawner> ().enabled = true;
			}
		if (Application.loadedLevel == 5) {
			mainCamera2.SendMessageUpwards ("SetTar2");
			GetComponent<EnemySpawner> ().enabled = true;
			citizen.SetActive (true);
			
		}
		if (Application.loadedLevel == 7) {
			GetComponent<EnemySpawner> ().enabled = true;

		}
		if (Application.loadedLevel == 8) {
			GetComponent<EnemySpawner> ().enabled = true;

		}
		if (Application.loadedLevel == 9) {
			// In scene 9 the remaining staged children of enemyFake are hidden, and the gunman
			// appears while the spawner takes over.
			enemyFake.transform.GetChild (3).gameObject.SetActive (false);
			enemyFake.transform.GetChild (4).gameObject.SetActive (false);
			enemyFake.transform.GetChild (5).gameObject.SetActive (false);
			enemyFake.transform.GetChild (7).gameObject.SetActive (false);
			enemyFake.transform.GetChild (8).gameObject.SetActive (false);
			gunman.SetActive (true);
			GetComponent<EnemySpawner> ().enabled = true;

		}
		if (Application.loadedLevel == 10) {
			GetComponent<EnemySpawner> ().enabled = true;

		}
		if (Application.loadedLevel == 11 || Application.loadedLevel == 12) {
			GetComponent<EnemySpawner> ().enabled = true;
		}
	
		// MD is hidden while play runs.
		MD.SetActive (false);
	
		lifebg.SetActive (true);
		pause.SetActive (true);
		hero.SetActive (true);
		// Scene 6 replaces the target display with the timer and also activates joystick child 0
		// and enemy3's marker and children. Every other scene shows the target display.
		if (Application.loadedLevel == 6) {
			target.SetActive (false);
			timebg.SetActive (true);
			joyssticks.transform.GetChild(0).gameObject.SetActive (true);
			enemy3.GetComponent<MapMarker>().isActive = true;
			enemy3.transform.GetChild (5).gameObject.SetActive (true);
			enemy3.transform.GetChild (0).gameObject.SetActive (true);
		} else {
			target.SetActive (true);
		}
		buttons.SetActive (true);
		joyssticks.SetActive (true);

		// These five lines enable the map components by fixed path: map child 0, its child 0, that
		// child's child 1, and child 0's child 1. LevelFailed and LevelFailed2 disable the same
		// five.
		map.transform.GetChild (0).GetComponent<Image> ().enabled = true;
		map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled = true;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = true;
		map.transform.GetChild (0).GetChild (0).GetChild(1).GetComponent<Image> ().enabled = true;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = true;
		// TimeController is enabled last. In scene 4, Update reads its timeToCompleteLevel.
		GetComponent<TimeController>().enabled = true;
	}

	/// <summary>
	/// Failure sequence using enemyFake children 0 and 1. It plays their death, hides the pause
	/// button, controls and map, and sends SetTar to the camera. After 3.1 s it opens the failure
	/// dialog and freezes time.
	/// </summary>
	IEnumerator LevelFailed(){
		yield return new WaitForSeconds (0.1f);
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().SetBool ("isidle", false);
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().Play ("death");
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isDead", true);
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isAttack1", false);

		pause.SetActive (false);
		joyssticks.SetActive (false);
		buttons.SetActive (false);
		map.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetChild(1).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		mainCamera2.SendMessageUpwards ("SetTar");
		yield return new WaitForSeconds (3f);
		// FindWithTag returns an active object tagged MainCamera, and that object must carry
		// GameDialogs, or this line throws.
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		// With timeScale at 0, every WaitForSeconds that is still pending stops advancing,
		// including an unfinished intro. Nothing in this script sets the time scale back.
		Time.timeScale = 0;



	}

	/// <summary>
	/// Scene 4's failure sequence, which Update starts. After 0.01 s it sends "Dead" to the camera
	/// and hides the controls and map. It then spawns a blast at newposition, lets that object fall
	/// under physics and plays newposition2's death. At 4.01 s it opens the failure dialog and
	/// freezes time.
	/// </summary>
	IEnumerator LevelFailed2(){
		yield return new WaitForSeconds (0.01f);
		mainCamera2.SendMessageUpwards ("Dead");
		pause.SetActive (false);
		joyssticks.SetActive (false);
		buttons.SetActive (false);
		map.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetChild(1).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
	
		// The blast copy is destroyed after 0.5 s. The Rigidbody added on the next line stays, so
		// newposition keeps simulating under physics afterwards.
		GameObject houseblast = Instantiate (blastparticles, newposition.transform.position,  newposition.transform.rotation) as GameObject;
		Destroy (houseblast, 0.5f);
		newposition.AddComponent<Rigidbody>();
		newposition.GetComponent<AudioSource> ().enabled = false;
		// Detaching newposition2 from its parent lets it keep its world position instead of
		// following its parent's transform.
		newposition2.transform.parent = null;
		newposition2.GetComponent<AudioSource> ().enabled = true;
		// Hides a grandchild reached by fixed indexes (child 0, then its child 3), so it depends
		// on newposition2's hierarchy order.
		newposition2.transform.GetChild (0).GetChild(3).gameObject.SetActive (false);
		newposition2.GetComponent<Animation> ().CrossFade("death");
		// The 4 s wait runs on scaled time, so the time scale must still be non-zero here for the
		// dialog step to be reached.
		yield return new WaitForSeconds (4f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0;



	}
}

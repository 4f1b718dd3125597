/*
 * Build empties the engine's scene and rebuilds one fixed layout: a "level" object carrying
 * lvlStart, a disabled EnemySpawner and a disabled TimeController, and every object that
 * lvlStart's fields name. Child makes numbered children and Hidden switches objects off. The index
 * does not change the layout; it only goes to Application.loadedLevel. Run then steps Engine.Frame
 * in fixed steps, so Build has to come first: its Clear drops all objects, coroutines and pending
 * Destroys and puts timeScale back to 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of a level: it builds the objects that lvlStart's fields point at, one layout
/// for every build index from 3 to 12, and runs frames as Unity's player would.
/// </summary>
public static class Level {
	/// <summary>
	/// Run adds this to its own counter whatever Time.timeScale is, so a 20 s budget is about 600
	/// frames even after timeScale drops to 0 and game time stops.
	/// </summary>
	public const float frame = 1f / 30;

	public static lvlStart Build (int index) {
		// Clear has to run before any object is made, because each new GameObject registers itself
		// in the scene list that Clear empties.
		Engine.Clear ();
		Application.loadedLevel = index;
		GameObject level = new GameObject ("level");
		lvlStart start = level.AddComponent<lvlStart> ();
		level.AddComponent<EnemySpawner> ().enabled = false;
		// While the timer is disabled its Start has not run, so its 3 s countdown begins on the
		// first frame after something enables it.
		TimeController timer = level.AddComponent<TimeController> ();
		timer.enabled = false;
		timer.levelTime = 3;

		start.hero = Hidden (new GameObject ("hero"));
		start.hero.transform.position = new Vector3 (0, 0, 5);
		start.buttons = Hidden (new GameObject ("buttons"));
		start.joyssticks = Hidden (new GameObject ("joyssticks"));
		Hidden (Child (start.joyssticks, 0));
		start.MD = Hidden (new GameObject ("MD"));
		start.timebg = new GameObject ("timebg");
		start.target = new GameObject ("target");
		start.lifebg = new GameObject ("lifebg");
		start.pause = new GameObject ("pause");

		// map/0 is the minimap canvas; Btn_Play and the failures switch its parts one by one.
		start.map = new GameObject ("map");
		// Children keep their creation order, so canvas.GetChild(0) is the mask, and
		// mask.GetChild(1) is the image that follows the empty mask/0.
		GameObject canvas = Child (start.map, 0);
		canvas.AddComponent<Image> ().enabled = false;
		canvas.AddComponent<MapCanvasController> ().enabled = false;
		GameObject mask = Child (canvas, 0);
		mask.AddComponent<Image> ().enabled = false;
		Child (mask, 0);
		Child (mask, 1).AddComponent<Image> ().enabled = false;
		Child (canvas, 1).AddComponent<Image> ().enabled = false;

		start.enemy1 = Character ("enemy1", -4);
		start.enemy2 = Character ("enemy2", -2);
		start.enemy3 = Character ("enemy3", 2);
		start.enemy4 = Character ("enemy4", 4);
		start.citizen = Character ("citizen", 6);
		start.gunman = Hidden (Character ("gunman", 8));
		for (int i = 0; i < 6; i++) {
			Hidden (Child (start.enemy1, i));
			Hidden (Child (start.enemy2, i));
			Hidden (Child (start.enemy3, i));
		}
		start.enemyFake = new GameObject ("enemyFake");
		// The nine enemyFake children are characters at x = 0 to 8, named enemyFake/0 to
		// enemyFake/8; they are added in order, so GetChild(i) is enemyFake/i.
		for (int i = 0; i < 9; i++) {
			Character ("enemyFake/" + i, i).transform.parent = start.enemyFake.transform;
		}

		start.gunparticles = new GameObject ("gunparticles");
		start.blastparticles = new GameObject ("blastparticles");
		start.gunParticlesPos = new GameObject ("gunParticlesPos");
		start.gunParticlesPos2 = new GameObject ("gunParticlesPos2");
		start.gunParticlesPos3 = new GameObject ("gunParticlesPos3");
		start.gunparticles2 = new GameObject ("gunparticles2");
		start.blastparticlespos = new GameObject ("blastparticlespos");
		start.newposition = new GameObject ("newposition");
		start.newposition.transform.position = new Vector3 (0, 0, 20);
		start.newposition.AddComponent<AudioSource> ();
		start.newposition2 = Character ("newposition2", 0);
		// Parenting only links the transforms: newposition2 keeps its own (0, 0, 10) position and
		// does not take newposition's z = 20.
		start.newposition2.transform.parent = start.newposition.transform;
		GameObject body = Child (start.newposition2, 0);
		for (int i = 0; i < 4; i++) {
			Child (body, i);
		}
		start.hitsound = new AudioClip { name = "hitsound" };
		start.punchsound = new AudioClip { name = "punchsound" };

		start.mainCamera2 = new GameObject ("mainCamera2");
		start.mainCamera2.tag = "MainCamera";
		start.mainCamera2.transform.position = new Vector3 (0, 10, -10);
		CameraController eye = start.mainCamera2.AddComponent<CameraController> ();
		// enemy1 is both the dead and the helicopter target, so either message turns the camera to
		// (-4, 0, 10).
		eye.target = start.enemy3.transform;
		eye.hero = start.hero.transform;
		eye.dead = start.enemy1.transform;
		eye.helicopter = start.enemy1.transform;
		start.mainCamera2.AddComponent<GameDialogs> ().failDialog = Hidden (new GameObject ("failDialog"));
		return start;
	}

	/// <summary>
	/// Runs frames until done, or for at most that many seconds of frames.
	/// </summary>
	public static void Run (Func<bool> done, float seconds) {
		// done is checked before every frame, so a predicate that already holds runs no frame at
		// all.
		for (float t = 0; t < seconds && !done (); t += frame) {
			Engine.Frame (frame);
		}
	}

	static GameObject Character (string name, float x) {
		GameObject character = new GameObject (name);
		character.transform.position = new Vector3 (x, 0, 10);
		character.AddComponent<Animator> ();
		character.AddComponent<Animation> ();
		character.AddComponent<AudioSource> ();
		character.AddComponent<CharterScript> ().enabled = false;
		character.AddComponent<MapMarker> ();
		return character;
	}

	/// <summary>
	/// The index only goes into the name; the child's place in its parent's list comes from call
	/// order, so callers make children in ascending order.
	/// </summary>
	static GameObject Child (GameObject parent, int index) {
		GameObject child = new GameObject (parent.name + "/" + index);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Hidden (GameObject go) {
		go.SetActive (false);
		return go;
	}
}

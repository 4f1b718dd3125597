using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays levels through lvlStart in the example's layout, as the example's host does.
/// </summary>
public class LevelTests {
	static lvlStart Intro (int index) {
		lvlStart level = Level.Build (index);
		Level.Run (() => level.MD.activeSelf, 20);
		Assert.True (level.MD.activeSelf, "build index " + index + " shows MD");
		return level;
	}

	static lvlStart Play (int index) {
		lvlStart level = Intro (index);
		level.Btn_Play ();
		Engine.Frame (Level.frame);
		return level;
	}

	static bool Faces (GameObject eye, GameObject target) {
		return eye.transform.rotation.Equals (Quaternion.LookRotation (target.transform.position - eye.transform.position));
	}

	[Fact]
	public void StartPlaysTheIntroOfItsBuildIndexUntilMDShows () {
		// Each intro's length in seconds, and what it leaves behind.
		var intros = new (int index, float seconds, Func<lvlStart, bool> end)[] {
			(3, 6f, l => l.enemy1.GetComponent<Animator> ().GetBool ("isDead") && l.enemy2.GetComponent<Animator> ().GetBool ("isDead") && Faces (l.mainCamera2, l.enemy1)),
			(4, 3f, l => l.enemy1.activeSelf && !l.enemy3.GetComponent<Animator> ().GetBool ("isAttack1")),
			(5, 6.8f, l => !l.enemy1.activeSelf && !l.enemy2.activeSelf && !l.enemy3.activeSelf),
			(6, 6.5f, l => !l.enemy1.activeSelf && !l.enemy2.activeSelf && l.enemy3.GetComponent<CharterScript> ().enabled),
			(7, 7.1f, l => l.gunman.GetComponent<Animator> ().state == "death" && l.citizen.GetComponent<Animation> ().clip == "death" && !l.enemyFake.activeSelf),
			(8, 5f, l => !l.enemy1.activeSelf),
			(9, 5.2f, l => l.enemyFake.transform.GetChild (1).GetComponent<Animator> ().GetBool ("isDead") && l.enemyFake.transform.GetChild (8).GetComponent<Animator> ().GetBool ("isidle")),
			(10, 5.25f, l => l.citizen.activeSelf && !l.citizen.GetComponent<AudioSource> ().enabled && !l.enemyFake.activeSelf),
			(11, 8.1f, l => l.enemy3.GetComponent<Animator> ().GetBool ("isDead") && !l.enemy1.activeSelf && !l.enemy2.activeSelf),
			(12, 4f, l => !l.enemy1.activeSelf),
		};
		foreach (var intro in intros) {
			lvlStart level = Level.Build (intro.index);
			HeroController.carcount = 2;
			CarController.destinationcount = 2;
			HeroController.islevelcomplete = true;
			HeroController.isBomb = true;
			lvlStart.istimecomplete = true;
			Engine.Frame (Level.frame);
			Assert.Equal (0, HeroController.carcount);
			Assert.Equal (0, CarController.destinationcount);
			Assert.False (HeroController.islevelcomplete || HeroController.isBomb || lvlStart.istimecomplete);

			Level.Run (() => level.MD.activeSelf, 20);
			Assert.True (level.MD.activeSelf, "build index " + intro.index + " shows MD");
			// Every wait ends on the first frame past it, so an intro runs a few frames long.
			Assert.InRange (Engine.time, intro.seconds, intro.seconds + 0.35f);
			Assert.False (level.timebg.activeSelf || level.target.activeSelf || level.lifebg.activeSelf || level.pause.activeSelf);
			Assert.True (intro.end (level), "intro of build index " + intro.index);
		}
	}

	[Fact]
	public void PlaySetsUpTheLevelWithItsOwnBranches () {
		foreach (int index in new[] { 3, 6, 9 }) {
			lvlStart level = Play (index);
			Transform canvas = level.map.transform.GetChild (0);
			Assert.False (level.MD.activeSelf);
			Assert.True (level.lifebg.activeSelf && level.pause.activeSelf && level.hero.activeSelf && level.buttons.activeSelf && level.joyssticks.activeSelf);
			Assert.True (canvas.GetComponent<Image> ().enabled && canvas.GetComponent<MapCanvasController> ().enabled);
			Assert.True (canvas.GetChild (0).GetComponent<Image> ().enabled && canvas.GetChild (0).GetChild (1).GetComponent<Image> ().enabled && canvas.GetChild (1).GetComponent<Image> ().enabled);
			Assert.True (level.GetComponent<TimeController> ().enabled);
			// Build index 6 shows the timer and the first joystick instead of the target, and has no
			// branch that starts the EnemySpawner.
			Assert.Equal (index != 6, level.GetComponent<EnemySpawner> ().enabled);
			Assert.Equal (index != 6, level.target.activeSelf);
			Assert.Equal (index == 6, level.timebg.activeSelf);
			Assert.Equal (index == 6, level.joyssticks.transform.GetChild (0).gameObject.activeSelf);
			Assert.Equal (index == 6, level.enemy3.GetComponent<MapMarker> ().isActive);
			// Build index 9 hides enemyFake's children 3 to 8 but 6, and shows the gunman.
			Assert.Equal (index != 9, level.enemyFake.transform.GetChild (3).gameObject.activeSelf);
			Assert.Equal (index != 9, level.enemyFake.transform.GetChild (8).gameObject.activeSelf);
			Assert.True (level.enemyFake.transform.GetChild (6).gameObject.activeSelf);
			Assert.Equal (index == 9, level.gunman.activeSelf);
			// Build index 3 turns the camera from the fallen back to the hero.
			Assert.True (index != 3 || Faces (level.mainCamera2, level.hero));
		}
	}

	[Fact]
	public void TimedLevelFailsWhenItsTimeRunsOutAfterPlay () {
		lvlStart level = Play (4);
		float pressed = Engine.time;
		float levelTime = level.GetComponent<TimeController> ().levelTime;
		Assert.True (level.enemyFake.transform.GetChild (2).GetComponent<MapMarker> ().isActive);
		Level.Run (() => Time.timeScale == 0, 20);
		Assert.Equal (0, Time.timeScale);
		Assert.True (level.mainCamera2.GetComponent<GameDialogs> ().failDialog.activeSelf);
		// The time runs out, then LevelFailed2 shows the dialog 4 s later.
		Assert.InRange (Engine.time - pressed, levelTime + 4, levelTime + 4.2f);
		Assert.False (level.pause.activeSelf || level.joyssticks.activeSelf || level.buttons.activeSelf);
		Assert.False (level.map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled);
		Assert.Null (level.newposition2.transform.parent);
		Assert.Equal ("death", level.newposition2.GetComponent<Animation> ().clip);
		Assert.True (Faces (level.mainCamera2, level.enemy1));
	}

	[Fact]
	public void TimeRunningOutFailsNoLevelBeforePlayNorAnotherLevel () {
		lvlStart level = Intro (4);
		TimeController.timeToCompleteLevel = 0;
		HeroController.islevelcomplete = true;
		Level.Run (() => false, 6);
		Assert.False (level.mainCamera2.GetComponent<GameDialogs> ().failDialog.activeSelf);
		Assert.Equal (1, Time.timeScale);

		// Only build index 4 arms the check; armed on another level, it still starts no failure.
		level = Play (3);
		lvlStart.istimecomplete = true;
		Level.Run (() => false, level.GetComponent<TimeController> ().levelTime + 6);
		Assert.True (HeroController.islevelcomplete);
		Assert.False (level.mainCamera2.GetComponent<GameDialogs> ().failDialog.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}
}
